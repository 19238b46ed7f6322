/*
 * Maps a JSON boolean to an animation option. True yields a fresh animation option built with no
 * source element and the context's strict mode. False yields null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanAnimationOptionConverter : _BaseJsonBooleanConverter<IAnimationOption>{
        public _JsonBooleanAnimationOptionConverter(bool strictMode) : base(strictMode){
        }

        public override IAnimationOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            if (json.GetBoolean()) {
                return new _AnimationOption(null, context._strictMode);
            }
            return null;
        }
    }
}
