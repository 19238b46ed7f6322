/*
 * Turns a boolean into a legend-gradient option whose enabled flag mirrors the value's truthiness.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanLegendGradientOptionConverter : _BaseJsonBooleanConverter<ILegendGradientOption> {
        public _JsonBooleanLegendGradientOptionConverter(bool strictMode) : base(strictMode) {
        }

        /// <summary>
        /// Unlike the other boolean converters here, this one never returns null. A false value
        /// still yields an option object, just with enabled set to false.
        /// </summary>
        public override ILegendGradientOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            var enabled = isTruthy(json);

            var newItem = new _LegendGradientOption(null, context._strictMode);
            newItem.enabled = enabled;

            return newItem;
        }
    }
}
#pragma warning restore 1591
