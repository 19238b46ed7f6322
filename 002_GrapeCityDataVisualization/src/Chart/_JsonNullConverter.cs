/*
 * Converts a JSON null into a configured default object, and strict mode decides whether a bare
 * null with no default is acceptable. _canConvert decides acceptance and _fromJson returns the
 * stored default. The schema description is the shared static null description.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonNullConverter : _JsonDeserializerConverter<object>, IWithJsonSchemaDescription
    {
        private object _defaultValue;
        public _JsonNullConverter(bool strictMode, object defaultValue = null)
            : base(strictMode)
        {
            _defaultValue = defaultValue;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNull())
            {
                // A non-null default makes null acceptable whatever the strict mode.
                if (_defaultValue != null)
                {
                    return true;
                }

                // With no default, only a context whose strict mode is set to true rejects null.
                // If the mode is unset or false, null is accepted and _fromJson then returns null.
                if (context._strictMode.HasValue)
                {
                    if (context._strictMode.Value)
                    {
                        _processError(json, context, ErrorCode.TextIsNotInRange);

                        return false;
                    }
                }

                return true;
            }

            // Any non-null JSON is refused with no error reported.
            return false;
        }

        public override object _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNull())
            {
                return _defaultValue;
            }

            throw new RuntimeError(ErrorCode.TextIsNotObject, json);
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return _JsonSchemaNullDescription._jsonSchemaNullDescription;
        }
    }
}
