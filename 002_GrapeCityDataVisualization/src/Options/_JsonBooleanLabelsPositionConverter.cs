/*
 * Maps a JSON boolean to a nullable label position code.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanLabelsPositionConverter : _BaseJsonBooleanConverter<int?>{
        public _JsonBooleanLabelsPositionConverter(bool strictMode) : base(strictMode){
        }

        public override int? _fromJson(JsonElement json, IJsonDeserializerContext context){
            if (json.GetBoolean()) {
                // The default of int? is null, not 0, so true produces no position. False picks
                // LabelPosition.Inside as an int.
                return default;
            }
            return (int)LabelPosition.Inside;
        }
    }
}
