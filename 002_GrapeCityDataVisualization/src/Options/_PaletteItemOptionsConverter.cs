/*
 * Builds the list of palette items from JSON. A value that _toEnumValueOrNull maps to a Palette
 * member expands to that named palette's colors, and each color becomes a value item holding a CSS
 * color. Otherwise an array, or a single value wrapped as a one-element list, is converted entry
 * by entry by _PaletteItemOptionConverter.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Options
{
    public class _PaletteItemOptionsConverter : _JsonDeserializerConverter<List<IPaletteItemOption>?>
    {
        public _PaletteItemOptionsConverter(bool strictMode) : base(strictMode)
        {
        }

        public override List<IPaletteItemOption>? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // Null-like input gives null here, whereas _PaletteConverter returns an empty list for
            // the same input.
            if (json.__isNullLike())
                return null;

            var palette = _AnyTypeExtension._toEnumValueOrNull(json, typeof(Palette));
            if (palette != null)
            {
                // The enum value is turned back into its name to look up the colors, so the result
                // has one item per color in that palette, in the same order.
                var result = ArrayExtension.map(PaletteColorUtility.getPaletteColors(_NativeExtension._enumValueToString(palette.Value, typeof(Palette))), color => new _PaletteItemOption(null, context._strictMode)
                {
                    type = PaletteItemType.value,
                    color = _ColorOptionFactory._buildCssColorOptionFromCss(color)
                } as IPaletteItemOption);

                return result;
            }
            else
            {
                List<JsonElement> jsonElements;
                if (json.ValueKind == JsonValueKind.Array)
                {
                    jsonElements = json.__asArray();
                }
                else
                {
                    jsonElements = new List<JsonElement>()
                    {
                        json
                    };
                }


                var resultItems = new List<IPaletteItemOption>();
                var converter = new _PaletteItemOptionConverter(_strictMode);
                foreach (var jsonItem in jsonElements)
                {
                    // Entries that the item converter rejects or reads as null are dropped rather
                    // than kept as placeholders, so the result can be shorter than the input.
                    var optItem = converter._fromJson(jsonItem, context);
                    if (optItem!=null)
                    {
                        resultItems.push(optItem);
                    }
                }

                return resultItems;
            }
        }
    }
}
