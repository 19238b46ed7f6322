/*
 * Reads a Palette enum value given as a JSON number and expands it into a list of palette items,
 * one for each of that palette's colors. _canConvert admits only numbers and defers to the base
 * enum check bound to Palette unless strict mode is false. _fromJson looks up the palette by its
 * enum string and wraps each CSS color as an item.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonNumberPaletteItemOptionArrayConverter : _BaseJsonNumberEnumConverter<List<IPaletteItemOption>>
    {
        public _JsonNumberPaletteItemOptionArrayConverter(bool strictMode) : base(strictMode, typeof(Palette))
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // Only numbers get past this check; any other JSON kind is rejected straight away.
            bool isNumber = json.ValueKind == JsonValueKind.Number;
            if (isNumber)
            {
                var current = context._strictMode;
                if (current != null)
                {
                    // Because isNumber is already true here, this returns true at once whenever
                    // strict mode is false, skipping the base enum check.
                    if ((current == true && isNumber == false) ||
                       (current == false && isNumber == true))
                    {
                        return true;
                    }
                }

                // This is reached when strict mode is true or null, and the base converter,
                // constructed with typeof(Palette), then decides.
                return base._canConvert(json, context);
            }

            return false;
        }

        public override List<IPaletteItemOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var value = json._toEnumValueOrNull(typeof(Palette));
            // A number that is not a Palette value yields an empty list rather than null.
            if (value == null) return new List<IPaletteItemOption>();

            var stringValue = value.Value._toEnumStringFromEnumValue(typeof(Palette));
            var paletteColors = PaletteColorUtility.getPaletteColors(stringValue);

            // Each color string becomes its own item of type CssColor, so a palette of five colors
            // gives five items.
            return paletteColors.map(v =>
            {
                IPaletteItemOption paletteItem = new _PaletteItemOption(null, context._strictMode);
                paletteItem.type = PaletteItemType.CssColor;
                var color = _ColorOptionFactory._buildCssColorOptionFromCss(v);
                paletteItem.color = color;
                return paletteItem;
            });
        }
    }
}
