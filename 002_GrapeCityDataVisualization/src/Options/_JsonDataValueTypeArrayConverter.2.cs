/*
 * Converts a single JSON value into a list holding exactly one data value type. It uses the same
 * base conversion as the scalar converter, so a lone value can fill a list-typed setting.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonDataValueTypeArrayConverter : _BaseJsonDataValueTypeConverter<List<DataValueType>> {
        public _JsonDataValueTypeArrayConverter(bool strictMode) : base(strictMode) {
        }

        public override List<DataValueType> _fromJson ( System.Text.Json.JsonElement  json, IJsonDeserializerContext context) {
            var items = new List<DataValueType>();
            items.push( this._convertToDataValueType(json, context));
            return items;
        }
    }
}
#pragma warning restore 1591
