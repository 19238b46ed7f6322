/*
 * Validates and converts a JSON element that stands for a single chart data value. _canConvert
 * admits null, string, number, date-time and boolean elements, and subclasses then call
 * _convertToDataValueType. That method wraps any non-null element in a _DataValue and returns null
 * otherwise. _getJsonSchemaDescription reports the accepted shapes as an anyOf schema.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public abstract class _BaseJsonDataValueTypeConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
    {
        public _BaseJsonDataValueTypeConverter(bool strictMode) : base(strictMode)
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return
                _isJsonNull(json) ||
                _isJsonString(json) ||
                _isJsonNumber(json) ||
                _isJsonDateTime(json) ||
                _isJsonBoolean(json);
        }

        protected DataValueType _convertToDataValueType(JsonElement json, IJsonDeserializerContext context)
        {
            if (!_isJsonNull(json))
            {
                // The checks run in this order, so an element that satisfies _isJsonString is
                // stored as a string even if it could also be read as a date-time.
                if (_isJsonString(json))
                {
                    return new _DataValue(_getJsonValueString(json));
                }
                else if (_isJsonDateTime(json))
                {
                    return new _DataValue(_getJsonValueDateTime(json));
                }
                else if (_isJsonNumber(json))
                {
                    return new _DataValue(_getJsonValueNumber(json));
                }
                else if (_isJsonBoolean(json))
                {
                    return new _DataValue(_getJsonValueBoolean(json));
                }
            }

            // Reached for JSON null and for any element that none of the checks match, so callers
            // must handle a null result.
            return null;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            var items = new List<IJsonSchemaDescription>();

            items.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            items.push(new _JsonSchemaStringPatternDescription(null));
            items.push(new _JsonSchemaNumberDescription(null, null, false, false));
            items.push(_JsonSchemaBooleanDescription._jsonSchemaBooleanDescription);

            return new _JsonSchemaAnyOfDescription(items);
        }
    }
}
