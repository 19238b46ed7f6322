/*
 * Turns one JSON string into a list of palette items. _canConvert accepts anything the base check
 * passes unless strictness is exactly false-free. In strict mode it accepts only a Palette enum
 * name, an empty string or a string that parses as a color, and otherwise reports
 * JSON_STRICT_INVALID_ARRAY. _fromJson tries the same forms in the same order: a palette name
 * becomes one item per palette color, a color string becomes a one-item list, and anything else
 * becomes an empty list. The schema offers either the Palette names or the color-string schema.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// IPaletteItemOption[]转换器
    /// </summary>
    public class _JsonStringPaletteItemOptionArrayConverter : _BaseJsonStringPatternConverter<List<IPaletteItemOption>>
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="strictMode"></param>
        /// <param name="pattern">正则表达式匹配颜色字符串</param>
        /// <param name="ignoreCase">忽略大小写</param>
        public _JsonStringPaletteItemOptionArrayConverter(bool strictMode, String pattern = null, bool ignoreCase = false)
            : base(strictMode, pattern, ignoreCase) { }

        /// <inheritdoc />
        public override Boolean _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                var strictMode = context._strictMode;
                // Only an explicit false skips the strict checks below; any other value falls
                // through to them.
                if (strictMode == false)
                    return true;
                // The palette name is tried before the color parse, so a string that is a Palette
                // name is taken as a palette even if it could also parse as a color.
                var paletteOption = json._toEnumValueOrNull(typeof(Options.Palette));
                if (paletteOption != null)
                    return true;
                string str = json._toString();
                // An empty string is accepted because _fromJson rewrites it to "*" before parsing.
                if (str == "")
                    return true;
                var colorOption = str._toColorOptionFromString(context);
                if (colorOption != null)
                    return true;

                // Reached only in strict mode when no accepted form matched; the error is reported
                // and the method still returns false.
                _processError(json, context, Chart.ErrorCode.JSON_STRICT_INVALID_ARRAY);
            }
            return false;
        }

        /// <inheritdoc />
        public override List<IPaletteItemOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // Checked first, in the same order as _canConvert, so palette names win over color
            // parsing.
            var palette = json._toEnumValueOrNull(typeof(Options.Palette));
            // The enum value is turned back into its string name to look up the raw colors. Each
            // color becomes its own item of type _Other, wrapped as a CSS color option and built
            // without a source JsonElement.
            if (palette != null)
                return PaletteColorUtility.getPaletteColors(_EnumExtension._toEnumStringFromEnumValue(palette.Value, typeof(Options.Palette))).Select(rawColor => {
                    _PaletteItemOption option = new _PaletteItemOption(null, context._strictMode);
                    option.type = PaletteItemType._Other;
                    ICssColorOption cssOption = _ColorOptionFactory._buildCssColorOptionFromCss(rawColor);
                    option.color = cssOption;
                    return (IPaletteItemOption)option;
                }).ToList();
            var str = json._toString();
            // An empty string is parsed as "*", so it goes through the same color parser as any
            // other string.
            if (str == "")
                str = "*";
            var colorOption = str._toColorOptionFromString(context);
            // result1 stays null, so the single item is built without a source element, the same
            // as the palette items.
            JsonElement? result1 = null;
            if (colorOption != null)
            {
                var option = new _PaletteItemOption(result1, context._strictMode)
                {
                    type = PaletteItemType._Other,
                    color = colorOption
                };
                return new List<IPaletteItemOption> { option };
            }
            // A string that neither names a palette nor parses as a color gives an empty list, not
            // null.
            return new List<IPaletteItemOption>();
        }

        /// <inheritdoc />
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The schema is an anyOf with two entries: the Palette enum string names, and the
            // color-string schema built with the same strict mode.
            var jsonSchemaDescriptions = new List<IJsonSchemaDescription>();
            //Palette类型
            jsonSchemaDescriptions.push(new _JsonSchemaStringEnumDescription(typeof(Options.Palette)._getEnumStringValues()));
            //String类型
            jsonSchemaDescriptions.push(new _JsonStringColorOptionConverter(_strictMode)._getJsonSchemaDescription());

            return new _JsonSchemaAnyOfDescription(jsonSchemaDescriptions);
        }

    }
}
