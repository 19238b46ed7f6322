/*
 * Accepts a single data value type where a list is expected. It converts the scalar with the base
 * class's shared conversion and wraps it in a one-element list.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonDataValueTypeArrayConverter : _BaseJsonDataValueTypeConverter<List<DataValueType>> {
        public _JsonDataValueTypeArrayConverter(bool strictMode) : base(strictMode){
        }

        public override List<DataValueType> _fromJson(JsonElement json, IJsonDeserializerContext context){
            var items = new List<DataValueType>();
            // Exactly one item is added, so the result always has length one.
            items.push(_convertToDataValueType(json, context));
            return items;
        }
    }
}
