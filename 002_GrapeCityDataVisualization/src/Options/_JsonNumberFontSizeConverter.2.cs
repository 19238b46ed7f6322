/*
 * Accepts a number as a font size and returns it as text. The numeric check happens in
 * _canConvert, and the conversion to string happens in _fromJson.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberFontSizeConverter : _BaseJsonNumberConverter<string> {
        public _JsonNumberFontSizeConverter(bool strictMode) : base(strictMode) {
        }

        public override bool _canConvert( System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            if (base._canConvert(json, context)) {
                var value = getNumberFromValue(json);

                // Negative sizes fail, with Invalid_PositiveNumber, only when strict mode is not
                // false. In non-strict mode a value such as -3 passes and later becomes its string
                // form.
                if (value < 0)
                {
                    if (context._strictMode != false)
                    {
                        _processError(json, context, ErrorCode.Invalid_PositiveNumber);
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// No range check happens here, so _fromJson relies on _canConvert having run first to
        /// enforce the sign rule.
        /// </summary>
        public override string  _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            var value = getNumberFromValue(json);
            return value.toString();
        }

        /// <summary>
        /// This matches the axis unit converter's schema except for the third argument, which is
        /// false here.
        /// </summary>
        protected override IJsonSchemaNumberDescription _createJsonSchemaDescription() {
            return new _JsonSchemaNumberDescription(0, null, false, false);
        }
    }
}
#pragma warning restore 1591
