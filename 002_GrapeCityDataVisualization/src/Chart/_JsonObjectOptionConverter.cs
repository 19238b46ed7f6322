/*
 * Builds a single option of the configured type from a JSON object, and can map an empty object to
 * null. In the schema it describes itself as a reference to that option type.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonObjectOptionConverter : _BaseJsonObjectConverter<IOption>
    {
        public _JsonObjectOptionConverter(bool strictMode, string optionType, bool emptyJsonObjectAsNull = false)
            : base(strictMode)
        {
            _optionType = optionType;
            _emptyJsonObjectAsNull = emptyJsonObjectAsNull;
        }
        public override IOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isObject())
            {
                // With the flag off, an empty object is passed to JsonOption.toOption like any
                // other object.
                if (_emptyJsonObjectAsNull)
                {
                    if (json._isEmptyObject())
                    {
                        return null;
                    }
                }

                return JsonOption.toOption<IOption>(_optionType, json, context);
            }

            // Non-object input throws rather than returning null.
            throw new RuntimeError(ErrorCode.TextIsNotObject, json);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaRefDescription(_optionType);
        }

        private readonly string _optionType;
        private readonly bool _emptyJsonObjectAsNull;
    }
}
