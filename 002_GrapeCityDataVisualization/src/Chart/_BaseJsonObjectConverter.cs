/*
 * Matches JSON objects for object-valued option converters. The schema description comes from the
 * subclass's _createJsonSchemaDescription and is built only on the first request, then reused.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonObjectConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
    {
        private IJsonSchemaDescription? _jsonSchemaDescription;

        protected abstract IJsonSchemaDescription _createJsonSchemaDescription();

        public _BaseJsonObjectConverter(bool strictMode) : base(strictMode)
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return _JsonElementExtension._isObject(json);
        }
        /// <summary>
        /// The cache is null until the first call, and later calls return the same instance.
        /// </summary>
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            if (_jsonSchemaDescription == null)
            {
                _jsonSchemaDescription = _createJsonSchemaDescription();
            }
            return _jsonSchemaDescription;
        }
    }
}
