/*
 * Turns a boolean into a pie data label connecting-line option. A truthy value gives a line
 * option, and a falsy one gives null.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanRoundLayoutDataLabelForPieConnectingLineOptionConverter : _BaseJsonBooleanConverter<IRoundLayoutDataLabelForPieConnectingLineOption> {
        public _JsonBooleanRoundLayoutDataLabelForPieConnectingLineOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override IRoundLayoutDataLabelForPieConnectingLineOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            if (isTruthy(json)) {
                // The stroke is explicitly left null and strokeWidth is set to 1. A truthy value
                // therefore yields a one-unit-wide line with no stroke set.
                return new _RoundLayoutDataLabelForPieConnectingLineOption(null, context._strictMode) {stroke = null, strokeWidth = 1};
            }

            return null;
        }
    }
}
#pragma warning restore 1591
