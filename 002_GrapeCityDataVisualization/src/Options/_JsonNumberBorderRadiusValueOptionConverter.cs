/*
 * Converts a JSON number into a single border radius value. It hands the number and the context to
 * the same _parseNumber helper that the full border radius converter uses for each axis.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberBorderRadiusValueOptionConverter : _BaseJsonNumberConverter<IBorderRadiusValueOption>{
        public _JsonNumberBorderRadiusValueOptionConverter(bool strictMode) : base(strictMode){
        }

        public override IBorderRadiusValueOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            var value = json.GetDouble();
            return _BorderRadiusOptionExtension._parseNumber(value, context);
        }
    }
}
