/*
 * Accepts a single JSON object where an object list is expected. The object is passed as a
 * one-element list through JsonOption._toData for conversion.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonObjectObjectArrayConverter : _BaseJsonObjectConverter<List<object>>
    {
        public _JsonObjectObjectArrayConverter(bool strictMode)
            : base(strictMode)
        {

        }

        public override List<object> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return JsonOption._toData(new List<JsonElement>() { json });
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The schema describes an object with an empty list of names.
            return new _JsonSchemaObjectDescription(new List<string>());
        }
    }
}
