/*
 * Maps a data value to a color using palette entries of the color-with-value kind. At construction
 * the provider's own entries of that kind are merged with its parent's, and the provider's own
 * entries come first. A lookup returns the color of the first entry whose data matches the value.
 * The result is null if no entry matches, and an empty CSS color if the matching entry has no
 * color.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueColorProvider:IValueColorProvider
    {
        public _ValueColorProvider(IValueColorProvider parentValueColorProvider, List<IPaletteItemOption> paletteItemOptions)
        {
            // The merged list is built once, so entries added to the parent later are not seen by
            // this provider.
            _colorWithValueOptions = _getColorWithValueOptions(parentValueColorProvider, paletteItemOptions);
        }


        public List<IPaletteItemOption> _colorWithValueOptions { get; private set; }

        public IColor _colorWithValue(DataValueType data)
        {
            var found = _findForSameTypeAndData(data, _colorWithValueOptions);
            if (found != null)
            {
                // A match with no color gives an empty CSS color instead of null, so callers can
                // tell "matched but uncolored" apart from "no match".
                if (found.color == null)
                {
                    return new _CssColor("");
                }
                return _OptionUtility._colorFromOption(found.color);
            }
            return null;
        }

        private IPaletteItemOption _findForSameTypeAndData(DataValueType data, List<IPaletteItemOption>arr)
        {
            foreach (var item in arr)
            {
                if (_OptionUtility._isDataEqualsConfigData(data, item.data))
                {
                    return item;
                }
            }
            return null;
        }

        private List<IPaletteItemOption> _getColorWithValueOptions(IValueColorProvider parent,List<IPaletteItemOption> array)
        {
            List<IPaletteItemOption> result = new List<IPaletteItemOption>();
            foreach (var item in array)
            {
                // Null entries and entries of any other palette type are dropped; a null list
                // throws here.
                if (item != null && item.type == PaletteOptionType.ColorWithValue)
                {
                    result.push(item);
                }
            }
            if(parent != null)
            {
                foreach (var item in parent._colorWithValueOptions)
                {
                    if (item.type != PaletteOptionType.ColorWithValue)
                    {
                        continue;
                    }
                    // A parent entry is skipped when an own entry has data equal by == to it; for
                    // example own [A→red] and parent [A→blue, B→green] merge to [A→red, B→green].
                    var found = _Utility._find(result, a => a.type == item.type && a.data == item.data);
                    if (found == null)
                    {
                        result.push(item);
                    }
                }
            }
            return result;
        }
    }

}
