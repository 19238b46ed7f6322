/*
 * Matches JSON booleans for boolean-valued option converters and reports one shared boolean schema
 * description.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonBooleanConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
    {
        public _BaseJsonBooleanConverter(bool strictMode) : base(strictMode)
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return _JsonElementExtension._isBoolean(json);
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            // Every instance returns the same static description, so nothing is cached per
            // converter.
            return _JsonSchemaBooleanDescription._jsonSchemaBooleanDescription;
        }
    }
}
