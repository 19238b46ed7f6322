/*
 * Maps a JSON boolean to a hover animation option. True creates a default hover animation option
 * carrying the context's strict mode. False returns null, so no option object is produced.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanHoverAnimationOptionConverter : _BaseJsonBooleanConverter<IHoverAnimationOption>{
        public _JsonBooleanHoverAnimationOptionConverter(bool strictMode) : base(strictMode){
        }

        public override IHoverAnimationOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            if (json.GetBoolean()) {
                return new _HoverAnimationOption(null, context._strictMode);
            }
            return null;
        }
    }
}
