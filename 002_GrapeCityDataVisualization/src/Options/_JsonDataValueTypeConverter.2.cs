/*
 * Converts one JSON value into a data value type by delegating entirely to the shared base
 * conversion.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonDataValueTypeConverter : _BaseJsonDataValueTypeConverter<DataValueType> {
        public _JsonDataValueTypeConverter(bool strictMode) : base(strictMode) {
        }

        public override DataValueType _fromJson (System.Text.Json.JsonElement  json, IJsonDeserializerContext context) {
                   return this._convertToDataValueType(json, context);
        }
    }
}
#pragma warning restore 1591
