/*
 * Maps data values to palette colors by merging a provider's own Data palette entries with those
 * of a parent provider. The merged list is built once in the constructor and exposed, so a child
 * provider can merge it in turn. Lookups scan the list in order and take the first entry whose
 * configured data matches.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueColorProvider : IValueColorProvider
    {
        public _ValueColorProvider(IValueColorProvider parentValueColorProvider, List<IPaletteItemOption> paletteItemOptions)
        {
            _colorWithValueOptions = _join(parentValueColorProvider, paletteItemOptions);
        }

        private IPaletteItemOption _search(DataValueType data, List<IPaletteItemOption> options)
        {
            foreach (var option in options)
            {
                if (_OptionUtility._isDataEqualsConfigData(data, option.data))
                {
                    return option;
                }
            }

            return null;
        }

        private List<IPaletteItemOption> _join(IValueColorProvider parentValueColorProvider, List<IPaletteItemOption> paletteItemOptions)
        {
            var result = new List<IPaletteItemOption>();

            foreach (var paletteItemOption in paletteItemOptions)
            {
                // Null entries and entries of any type other than Data are dropped.
                if (paletteItemOption != null && paletteItemOption.type == PaletteItemType.Data)
                {
                    result.push(paletteItemOption);
                }
            }

            if (parentValueColorProvider != null)
            {
                foreach (var parentColorOption in parentValueColorProvider._colorWithValueOptions)
                {
                    if (parentColorOption.type != PaletteItemType.Data)
                    {
                        continue;
                    }

                    // Own entries come first, so an own entry with the same type and data shadows
                    // the parent's. A parent entry is appended only when no entry matches it.
                    var paletteItemOption = _Utility._find(result, option => option.type == parentColorOption.type && option.data == parentColorOption.data);
                    if (paletteItemOption == null)
                    {
                        result.push(parentColorOption);
                    }
                }
            }

            return result;
        }

        public List<IPaletteItemOption> _colorWithValueOptions { get; private set; }

        public IColor _colorWithValue(DataValueType data)
        {
            var option = _search(data, _colorWithValueOptions);
            if (option != null)
            {
                // A matching entry with no color yields an empty CSS color, which stays distinct
                // from the null returned when no entry matches at all.
                if (option.color == null)
                {
                    return new _CssColor("");
                }

                return _OptionUtility._colorFromOption(option.color);
            }

            return null;
        }
    }
}
