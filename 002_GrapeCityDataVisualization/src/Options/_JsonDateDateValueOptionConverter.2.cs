/*
 * Converts a JSON date into a numeric value option. _canConvert admits only values that isDate
 * recognizes and that give a valid time, and _fromJson stores that time as a double.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonDateDateValueOptionConverter : _JsonDeserializerConverter<IValueOption> {
        public _JsonDateDateValueOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override bool _canConvert( System.Text.Json.JsonElement json, IJsonDeserializerContext context)  {
            // A value that passes isDate but gives NaN from getTime is rejected just like a
            // non-date, with Invalid_Value.
            if (!isDate(json) || isNaN(getDateFromValue(json).getTime()))  {
                _processError(json, context, ErrorCode.Invalid_Value);
                return false;
            }
            return true;
        }

        public override IValueOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            var value = new _ValueOption(null, context._strictMode);
            // _setOption runs first, so the type and value assigned after it take precedence over
            // anything it set.
            value._setOption(json);
            value.type = ValueOptionType.@double;
            value.value = getDateFromValue(json).getTime();
            return value;
        }
    }
}
#pragma warning restore 1591
