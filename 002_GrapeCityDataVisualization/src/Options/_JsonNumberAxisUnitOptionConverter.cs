/*
 * Converts a JSON number into an axis unit option. Conversion is gated on the number being
 * strictly positive, and the number becomes the unit's value with no date mode.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberAxisUnitOptionConverter : _BaseJsonNumberConverter<IAxisUnitOption>{
        public _JsonNumberAxisUnitOptionConverter(bool strictMode) : base(strictMode){
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context){
            if (base._canConvert(json, context)) {
                // The base numeric check runs first, so GetDouble reads a number here. Values such
                // as 0 or -3 report AxisUnit_UnitError and are rejected.
                if(json.GetDouble() > 0){
                    return true;
                }
                _processError(json, context, ErrorCode.AxisUnit_UnitError);
                return false;
            }
            return false;
        }

        public override IAxisUnitOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            var value = json.GetDouble();
            return new _AxisUnitOption(null, context._strictMode){
                value = value,
                dateMode = null
            };
        }

        protected override IJsonSchemaNumberDescription _createJsonSchemaDescription(){
            return new _JsonSchemaNumberDescription(0, null, true, false);
        }
    }
}
