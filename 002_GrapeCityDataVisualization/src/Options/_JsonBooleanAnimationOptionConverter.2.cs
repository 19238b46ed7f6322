/*
 * Turns a boolean animation setting into an option. A truthy value yields an animation option with
 * its default settings, and anything else yields null.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanAnimationOptionConverter : _BaseJsonBooleanConverter<IAnimationOption> {
        public _JsonBooleanAnimationOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override IAnimationOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            if (isTruthy(json)) {
                // Strict mode comes from the deserializer context, not from this converter's own
                // flag.
                return new _AnimationOption(null, context._strictMode);
            }

            return null;
        }
    }
}
#pragma warning restore 1591
