/*
 * Converts a font weight option into a string. Strings pass through as given, numbers get "px"
 * appended after toString, and null or undefined yields null. Other kinds, or a NaN number, go to
 * _processError and yield null.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _FontWeightConverter : _JsonDeserializerConverter<string>
    {
        public _FontWeightConverter(bool strictMode) : base(strictMode)
        {
        }

        public override string _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.Null || json.ValueKind == JsonValueKind.Undefined)
            {
                return null;
            }
            else if (json.ValueKind == JsonValueKind.String)
            {
                // Text input is returned exactly as written, so "bold" or "700" arrives without
                // any unit.
                return json.GetString();
            }
            else if (json.ValueKind == JsonValueKind.Number)
            {
                var px = json.GetDouble();
                if (!Functions.isNaN(px))
                {
                    // The unit is appended only on this numeric path: the result is px.toString()
                    // followed by "px".
                    return px.toString() + "px";
                }
                else
                {
                    _processError(json, context, ErrorCode._Unexpected_object_value);
                }
            }
            else
            {
                _processError(json, context, ErrorCode._Unexpected_object_value);
            }
            return null;
        }
    }
}
