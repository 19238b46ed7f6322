/*
 * Reads a legend gradient option given as a boolean or as an object. A boolean makes a new
 * _LegendGradientOption whose enabled flag equals it, and an object is merged into a new option.
 * Null or undefined yields null, and other kinds go to _processError and yield null.
 */
using GrapeCity.DataVisualization.Chart;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _LegendGradientOptionConverter : _BaseOptionConverter<ILegendGradientOption>
    {
        public _LegendGradientOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override ILegendGradientOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.Null || json.ValueKind == JsonValueKind.Undefined)
            {
                return null;
            }
            else if (json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.False)
            {
                // Unlike the hover animation converter, false still produces an object, with
                // enabled set to false, rather than null.
                var enabled = json.GetBoolean();
                return new _LegendGradientOption(null, context._strictMode)
                {
                    enabled = enabled
                };
            }
            else if (json.ValueKind == JsonValueKind.Object)
            {
                var ret = new _LegendGradientOption(null, context._strictMode);
                ret = jsonMergeInto(ret, json, context);
                // The merge result is returned unchanged, even if it is null.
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
