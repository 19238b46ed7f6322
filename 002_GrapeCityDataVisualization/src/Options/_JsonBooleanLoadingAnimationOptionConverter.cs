/*
 * Turns a JSON boolean into a loading animation option. True yields a preset animation and false
 * yields null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanLoadingAnimationOptionConverter : _BaseJsonBooleanConverter<IAnimationOption> {
        public _JsonBooleanLoadingAnimationOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override IAnimationOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            if (json.GetBoolean()) {
                // The preset uses Grow mode, Linear easing, a duration of 22 and a start delay of
                // 15, with no source element behind it.
                return new _AnimationOption(null, context._strictMode){
                    mode = AnimationMode.Grow,
                    duration = 22,
                    easing = AnimationEasing.Linear,
                    startDelay = 15
                };
            }
            return null;
        }
    }
}
