/*
 * Turns a label angle option into a list of nullable doubles and never returns null itself. A
 * single number becomes a one-item list, and an array is read item by item through
 * _NumberConverter. A string is split on unescaped slashes, and each piece is parsed as a whole
 * number. Null, undefined and unsupported kinds give an empty list, the last only after
 * _processError.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _LabelAngleConverter : _JsonDeserializerConverter<List<double?>>
    {
        public _LabelAngleConverter(bool strictMode) : base(strictMode)
        {
        }

        public override List<double?> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            List<double?> labelAngle = null;

            if (json.ValueKind == JsonValueKind.Null || json.ValueKind == JsonValueKind.Undefined)
            {
                // Absent input yields an empty list, not null.
                return new List<double?>();
            }
            else if (json.ValueKind == JsonValueKind.Number)
            {
                labelAngle = new List<double?>();
                labelAngle.push(json.GetDouble());
                return labelAngle;
            }
            else if (json.ValueKind == JsonValueKind.String)
            {
                labelAngle = new List<double?>();
                // Each piece adds exactly one entry: "45" gives 45, while "-45", "4.5", "x" or an
                // empty piece each add a null, since the pattern accepts digits 0-9 only.
                foreach (var angle in json.GetString().split(@"((?<!\\)/)"))
                {
                    var ang = angle.trim();
                    if (ang != "" && new RegExp(@"^[0-9]+$").test(ang))
                    {
                        labelAngle.push(Functions.parseInt(ang));
                    }
                    else
                    {
                        // The null keeps the piece's place, so angles after an invalid piece still
                        // line up with their position in the string.
                        labelAngle.push((double?)null);
                    }
                }
                return labelAngle;
            }
            else if (json.ValueKind == JsonValueKind.Array)
            {
                labelAngle = new List<double?>();
                foreach (var element in json.EnumerateArray())
                {
                    // Each item gets a fresh _NumberConverter with the same strict mode and error
                    // code, and whatever it returns for a non-number item is added as is.
                    labelAngle.push(new _NumberConverter(_strictMode) { _errorCode = ErrorCode._Unexpected_object_value }._fromJson(element, context));
                }
                return labelAngle;
            }
            else
            {
                _processError(json, context, ErrorCode._Unexpected_object_value);
                return new List<double?>();
            }
        }
    }
}
