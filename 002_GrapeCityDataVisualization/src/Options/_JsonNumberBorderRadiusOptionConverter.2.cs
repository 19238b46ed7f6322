/*
 * Turns a single number into a border radius option whose horizontal and vertical radii both come
 * from that number.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberBorderRadiusOptionConverter : _BaseJsonNumberConverter<IBorderRadiusOption> {
        public _JsonNumberBorderRadiusOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override IBorderRadiusOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            var value = getNumberFromValue(json);

            var newItem = new _BorderRadiusOption(null, context._strictMode);
            // _parseNumber is called twice, once per axis, each time with the same number and
            // context.
            newItem.horizontalRadius = _BorderRadiusOptionExtension._parseNumber(value, context);
            newItem.verticalRadius = _BorderRadiusOptionExtension._parseNumber(value, context);

            return newItem;
        }
    }
}
#pragma warning restore 1591
