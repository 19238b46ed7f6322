/*
 * Filters palette item options into a new list and makes sure at least one index-type item exists.
 * Null items are skipped. Every index item is kept. A non-index item is dropped when an already
 * kept data item has equal data, which removes duplicate data mappings in first-come order. If the
 * input holds no index item, the default palette's colors are appended as index items, so a
 * palette made only of data items still gets default colors. No errors are reported.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PaletteItemOptionsValidator : _BaseValidator<List<IPaletteItemOption>>
    {
        public _PaletteItemOptionsValidator(bool strictMode = true) : base(strictMode) { }
        public override List<IPaletteItemOption> validate(List<IPaletteItemOption> paletteItemOptions, string propName, object instance)
        {
            if (paletteItemOptions == null)
            {
                return null;
            }
            var filteredPaletteItemOptions = new List<IPaletteItemOption>();
            // This becomes true as soon as any index item is seen, whatever its position.
            bool hasColor = false;
            foreach (var paletteItemOption in paletteItemOptions)
            {
                if (paletteItemOption != null)
                {
                    if (paletteItemOption.type == PaletteItemType.Index)
                    {
                        hasColor = true;
                    }
                    // The helper answers whether to drop the item, so a false result means keep
                    // it.
                    if (!this.filterPaletteItemOption(paletteItemOption, filteredPaletteItemOptions))
                    {
                        filteredPaletteItemOptions.push(paletteItemOption);
                    }
                }
            }
            if (!hasColor)
            {
                // A caller-supplied index item of any kind stops this, even one without a color.
                filteredPaletteItemOptions.push(getDefaultPaletteItemList().toArray());
            }
            return filteredPaletteItemOptions;
        }
        private List<IPaletteItemOption> getDefaultPaletteItemList()
        {
            var defaultPaletteColors = PaletteColorUtility.getPaletteColors(PaletteColorUtility.DefaultPaletteName);
            var list = new List<IPaletteItemOption>();
            foreach (var color in defaultPaletteColors)
            {
                var paletteItemOption = new _PaletteItemOption();
                paletteItemOption.type = PaletteItemType.Index;
                // A color string that cannot be converted leaves the item's color unset, but the
                // item is still added.
                var colorOption = _ColorOptionConverterUtility._toColorOptionFromString(color);
                if (colorOption != null)
                {
                    paletteItemOption.color = colorOption;
                }
                list.push(paletteItemOption);

            };
            return list;
        }
        /// <summary>
        /// Returns true only for a non-index item whose data matches a data-type item already in
        /// the list. Earlier items therefore win, and index items are never dropped.
        /// </summary>
        private bool filterPaletteItemOption(IPaletteItemOption inputItem, List<IPaletteItemOption> itemList)
        {
            if (inputItem.type == PaletteItemType.Index)
            {
                return false;
            }
            foreach (var item in itemList)
            {
                if (item != null && item.type == PaletteItemType.Data)
                {
                    // Equality comes from the shared data-value comparer, not from reference
                    // identity.
                    if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(item.data, inputItem.data))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
