/*
 * Converts one JSON number into coordinate system padding. The number is parsed once as a
 * pixel-or-percentage value, and the same result is assigned to all four sides.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberCoordinateSystemPaddingOptionConverter : _BaseJsonNumberConverter<IPaddingOption>{
        public _JsonNumberCoordinateSystemPaddingOptionConverter(bool strictMode) : base(strictMode){
        }

        public override IPaddingOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            // The parse is done once, so left, right, top and bottom all receive the same parsed
            // value.
            var padding = _ValueOptionExtension._parseNumberPixelPercentageValueOption(json.GetDouble(), json, 0, 1, false, true);
            return new _CoordinateSystemPaddingOption(null, context._strictMode){
                left = padding,
                right = padding,
                top = padding,
                bottom = padding
            };
        }
    }
}
