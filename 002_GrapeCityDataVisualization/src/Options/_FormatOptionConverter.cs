/*
 * Builds a format option from JSON. A bare string becomes a _FormatOption whose value is that
 * string, and an object is merged into a fresh _FormatOption. Null or undefined yields null, and
 * other kinds go through _processError and give null.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _FormatOptionConverter : _BaseOptionConverter<IFormatOption>
    {
        public _FormatOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IFormatOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.Null || json.ValueKind == JsonValueKind.Undefined)
            {
                return null;
            }
            else if (json.ValueKind == JsonValueKind.String)
            {
                return new _FormatOption(null, context._strictMode)
                {
                    value = json.GetString()
                };
            }
            else if (json.ValueKind == JsonValueKind.Object)
            {
                var ret = new _FormatOption(null, context._strictMode);
                ret = jsonMergeInto(ret, json, context);
                // Whatever jsonMergeInto returns, null included, is passed back unchanged; unlike
                // the filter converter, no error is raised for a null merge result.
                return ret;
            }
            else
            {
                _processError(json, context, ErrorCode._Unexpected_object_value);
                return null;
            }
        }
    }
}
