/*
 * Turns a boolean into a loading-animation option. A truthy value yields a preset animation, and a
 * falsy one yields null.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanLoadingAnimationOptionConverter : _BaseJsonBooleanConverter<IAnimationOption> {
        public _JsonBooleanLoadingAnimationOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override IAnimationOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            if (isTruthy(json)) {
                // The preset is evolve mode with bounce easing, a duration of 500 and a start
                // delay of 150. These initializer values replace whatever the plain animation
                // option would carry.
                return new _AnimationOption(null, context._strictMode) {mode = AnimationMode.evolve, duration = 500, easing = AnimationEasing.bounce, startDelay = 150};
            }

            return null;
        }
    }
}
#pragma warning restore 1591
