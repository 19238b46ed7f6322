/*
 * Converts a JSON string into a list of palette items. A Palette enum name expands to that
 * palette's CSS colors, each wrapped as an Index-type item. Any other string is parsed as a single
 * color, giving a one-item list, or an empty list when it is not a color. An empty string is
 * replaced by the default palette name first. In strict mode, _canConvert requires the base check
 * plus a palette name, an empty string or a parsable color. The schema description offers the same
 * two choices.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

#nullable enable

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringPaletteItemOptionArrayConverter : _BaseJsonStringPatternConverter<List<IPaletteItemOption>>
    {
        public _JsonStringPaletteItemOptionArrayConverter(bool strictMode, string? pattern = null, bool ignoreCase = false)
     : base(strictMode, pattern, ignoreCase)
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                // Only an explicit false skips the extra checks; a null strict mode still runs
                // them.
                if (context._strictMode == false)
                {
                    return true;
                }
                var result = _EnumExtension._toEnumValueOrNull(json, typeof(Palette));
                if (result != null)
                {
                    return true;
                }
                var str = _JsonElementExtension._getString(json)!;
                // The empty string is allowed because _fromJson replaces it with the default
                // palette name.
                if (str == "" || _ColorOptionConverterUtility._toColorOptionFromString(str, context) != null)
                {
                    return true;
                }
                // A string that passes the base check but is neither a palette name nor a color is
                // reported as an incompatible value.
                this._processError(json, context, ErrorCode.OptionImcompatibleValueError);
                return false;
            }
            return false;
        }

        public override List<IPaletteItemOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            int? paletteIndex = _EnumExtension._toEnumValueOrNull(json, typeof(Palette));

            if (paletteIndex != null)
            {
                // The enum value is turned back into its name to look up the colors, and the items
                // keep the order of the returned CSS colors.
                return PaletteColorUtility.getPaletteColors(_EnumExtension._toEnumStringFromEnumValue(paletteIndex.Value, typeof(Palette)))
                    .map((css)=>{
                          var item = new _PaletteItemOption(null, context._strictMode)
                          {
                              type = PaletteItemType.Index,
                              color = _ColorOptionFactory._buildCssColorOptionFromCss(css)
                          };
                          // The cast makes map build a list of IPaletteItemOption instead of the
                          // concrete type.
                          return (IPaletteItemOption)item;
                      }
                    );
            }
            else
            {
                var str = _JsonElementExtension._getString(json)!;
                if (str == "")
                {
                    // The substituted name is then parsed by the color parser below, not by the
                    // palette lookup above.
                    str = PaletteColorUtility.DefaultPaletteName;
                }
                var color = _ColorOptionConverterUtility._toColorOptionFromString(str, context);
                if (color != null)
                {
                    var item = new _PaletteItemOption(null, context._strictMode);
                    item.type = PaletteItemType.Index;
                    item.color = color;
                    return new List<IPaletteItemOption>() { item };
                }
                else
                {
                    // A string that is not a color gives an empty list, not null.
                    return new List<IPaletteItemOption>();
                }
            }
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var items = new List<IJsonSchemaDescription>();
            items.push(new _JsonSchemaStringEnumDescription(_EnumExtension._getEnumStringValues(typeof(Palette))));
            // A temporary color converter with the same strict mode is built only to reuse its
            // schema description.
            items.push(new _JsonStringColorOptionConverter(this._strictMode)._getJsonSchemaDescription());
            return new _JsonSchemaAnyOfDescription(items);
        }
    }
}
