/*
 * Turns a single number into a border radius value. It passes the number and the deserializer
 * context to the same _parseNumber helper that the border radius option converter calls once per
 * axis.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberBorderRadiusValueOptionConverter : _BaseJsonNumberConverter<IBorderRadiusValueOption> {
        public _JsonNumberBorderRadiusValueOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override IBorderRadiusValueOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            var value = getNumberFromValue(json);

            return _BorderRadiusOptionExtension._parseNumber(value, context);
        }
    }
}
#pragma warning restore 1591
