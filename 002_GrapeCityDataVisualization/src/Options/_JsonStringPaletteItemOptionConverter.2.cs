/*
 * Converts one JSON string into a single palette item that carries a color. In strict mode,
 * _canConvert accepts only an empty string or a string that parses as a color, and otherwise
 * reports JSON_STRICT_INVALID_ITEM. _fromJson parses an empty string as "*", and it returns null
 * when parsing fails. The schema is taken from the color-string converter with the same strict
 * mode.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// IPaletteItemOption转换器
    /// </summary>
    public class _JsonStringPaletteItemOptionConverter : _JsonDeserializerConverter<IPaletteItemOption>, IWithJsonSchemaDescription
    {
        /// <inheritdoc />
        public _JsonStringPaletteItemOptionConverter(bool strictMode) : base(strictMode) { }

        /// <inheritdoc />
        public override Boolean _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                // Strictness is read through _isStrictMode(context) here, while _fromJson reads
                // context._strictMode directly.
                if (_isStrictMode(context)==false)
                    return true;
                string str = json._toString();
                if (str == "")
                    return true;
                var colorOption = str._toColorOptionFromString(context);
                if (colorOption != null)
                    return true;

                _processError(json, context, Chart.ErrorCode.JSON_STRICT_INVALID_ITEM);
            }
            return false;
        }
        
        /// <inheritdoc />
        public override IPaletteItemOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var str = json._toString();
            if (str == "")
            {
                str = "*";
            }
            var colorOption = str._toColorOptionFromString(context);
            // Returns null instead of throwing; outside strict mode, this is how an unparseable
            // string ends.
            if (colorOption == null)
                return null;
            return new _PaletteItemOption(null, context._strictMode)
            {
                type = PaletteItemType._Other,
                color = colorOption
            };
        }

        /// <inheritdoc />
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonStringColorOptionConverter(_strictMode)._getJsonSchemaDescription();
        }
    }
}
