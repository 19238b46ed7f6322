/*
 * Maps a JSON boolean to a pie data-label connecting line option. True yields a line option with
 * stroke null and strokeWidth 1, built with the context's strict mode. False yields null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanRoundLayoutDataLabelForPieConnectingLineOptionConverter : _BaseJsonBooleanConverter<IRoundLayoutDataLabelForPieConnectingLineOption>{
        public _JsonBooleanRoundLayoutDataLabelForPieConnectingLineOptionConverter(bool strictMode) : base(strictMode){
        }

        public override IRoundLayoutDataLabelForPieConnectingLineOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            if (json.GetBoolean()) {
                return new _RoundLayoutDataLabelForPieConnectingLineOption(null, context._strictMode){
                    stroke = null,
                    strokeWidth = 1
                };
            }
            return null;
        }
    }
}
