/*
 * Converts a JSON element to one DataValueType. It passes the element straight to the base class's
 * shared conversion, which the array variant also uses.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonDataValueTypeConverter : _BaseJsonDataValueTypeConverter<DataValueType>{
        public _JsonDataValueTypeConverter(bool strictMode) : base(strictMode){
        }

        public override DataValueType _fromJson(JsonElement json, IJsonDeserializerContext context){
            return _convertToDataValueType(json, context);
        }
    }
}
