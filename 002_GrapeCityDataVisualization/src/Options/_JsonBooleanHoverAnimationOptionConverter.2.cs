/*
 * Turns a boolean hover-animation setting into an option. A truthy value gives a hover animation
 * option with default settings, and anything else gives null.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanHoverAnimationOptionConverter : _BaseJsonBooleanConverter<IHoverAnimationOption> {
        public _JsonBooleanHoverAnimationOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override IHoverAnimationOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            if (isTruthy(json)) {
                // Strict mode is taken from the context.
                return new _HoverAnimationOption(null, context._strictMode);
            }

            return null;
        }
    }
}
#pragma warning restore 1591
