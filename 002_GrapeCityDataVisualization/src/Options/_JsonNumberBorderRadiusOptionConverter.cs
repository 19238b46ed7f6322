/*
 * Converts one JSON number into a border radius option. The same number is used for both the
 * horizontal and the vertical radius.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberBorderRadiusOptionConverter : _BaseJsonNumberConverter<IBorderRadiusOption>{
        public _JsonNumberBorderRadiusOptionConverter(bool strictMode) : base(strictMode){
        }

        public override IBorderRadiusOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            var value = json.GetDouble();
            return new _BorderRadiusOption(null, context._strictMode){
                horizontalRadius = _BorderRadiusOptionExtension._parseNumber(value, context),
                verticalRadius = _BorderRadiusOptionExtension._parseNumber(value, context)
            };
        }
    }
}
