/*
 * Turns a boolean bin setting into an option. A truthy value gives a bin option with default
 * settings, and any other value gives null.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonBooleanBinOptionConverter : _BaseJsonBooleanConverter<IBinOption> {
        public _JsonBooleanBinOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override IBinOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            if (isTruthy(json)) {
                // Strict mode is read from the context rather than from the converter.
                return new _BinOption(null, context._strictMode);
            }

            return null;
        }
    }
}
#pragma warning restore 1591
