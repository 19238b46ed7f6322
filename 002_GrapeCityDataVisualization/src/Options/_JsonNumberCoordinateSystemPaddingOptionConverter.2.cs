/*
 * Turns one number into coordinate system padding. The number is parsed as a pixel-or-percentage
 * value option and applied to all four sides.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberCoordinateSystemPaddingOptionConverter : _BaseJsonNumberConverter<IPaddingOption> {
        public _JsonNumberCoordinateSystemPaddingOptionConverter(bool strictMode) : base(strictMode) {
        }

        public override IPaddingOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            var value = getNumberFromValue(json);

            // One parse result is assigned to left, right, top and bottom. For example, 10 sets
            // every side from the same parsed 10.
            var option = _ValueOptionExtension._parseNumberPixelPercentageValueOption(value, json, 0, 100, true, false);
            var newItem = new _CoordinateSystemPaddingOption(null, context._strictMode);
            newItem.left = option;
            newItem.right = option;
            newItem.top = option;
            newItem.bottom = option;
            return newItem;
        }
    }
}
#pragma warning restore 1591
