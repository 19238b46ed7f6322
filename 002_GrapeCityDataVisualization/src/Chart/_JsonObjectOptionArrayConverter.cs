/*
 * Turns a single JSON object into a one-item list of options of the configured option type. Two
 * flags let an empty object stand for an empty list or for null. The schema entry refers to the
 * option type by name.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonObjectOptionArrayConverter : _BaseJsonObjectConverter<List<IOption>>
    {
        public _JsonObjectOptionArrayConverter(bool strictMode, string optionType, bool emptyJsonObjectAsNull = false, bool emptyObjectAsEmptyArray = false)
            : base(strictMode)
        {
            _optionType = optionType;
            _emptyJsonObjectAsNull = emptyJsonObjectAsNull;
            _emptyObjectAsEmptyArray = emptyObjectAsEmptyArray;
        }

        public override List<IOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isObject())
            {
                // This check comes first, so when both flags are set an empty object gives an
                // empty list, never null.
                if (_emptyObjectAsEmptyArray)
                {
                    if (json._isEmptyObject())
                    {
                        return new List<IOption>();
                    }
                }

                if (_emptyJsonObjectAsNull)
                {
                    if (json._isEmptyObject())
                    {
                        return null;
                    }
                }

                // Non-empty objects are built through JsonOption.toOption with the same context.
                // Empty objects are built the same way when neither flag is set.
                var item = JsonOption.toOption<IOption>(_optionType, json, context);
                return new List<IOption> { item };
            }

            // Any non-object JSON throws.
            throw new RuntimeError(ErrorCode.TextIsNotObject, json);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaRefDescription(_optionType);
        }

        private readonly string _optionType;
        private readonly bool _emptyObjectAsEmptyArray;
        private readonly bool _emptyJsonObjectAsNull;
    }
}
