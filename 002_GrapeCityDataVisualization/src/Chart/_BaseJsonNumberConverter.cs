/*
 * Matches JSON numbers for number-valued option converters and lazily caches a schema description
 * that has no bounds by default. Subclasses can override _createJsonSchemaDescription to add
 * limits, and the first result is reused afterwards.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonNumberConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
    {
        private IJsonSchemaNumberDescription? _jsonSchemaDescription;

        public _BaseJsonNumberConverter(bool strictMode) : base(strictMode)
        {
            _jsonSchemaDescription = null;
        }

        /// <summary>
        /// A number that reads as NaN is rejected, so only real numeric values match.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (!_JsonElementExtension._isNumber(json))
            {
                return false;
            }
            return Functions.isNaN(json._getNumber()) == false;
        }

        public virtual IJsonSchemaDescription _getJsonSchemaDescription()
        {
            if (_jsonSchemaDescription == null)
            {
                _jsonSchemaDescription = _createJsonSchemaDescription();
            }
            return _jsonSchemaDescription;
        }

        /// <summary>
        /// No max or min and neither bound exclusive, so the base schema puts no range on the
        /// value.
        /// </summary>
        protected virtual IJsonSchemaNumberDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaNumberDescription(max: null, min: null, exclusiveMax: false, exclusiveMin: false);
        }
    }

}
