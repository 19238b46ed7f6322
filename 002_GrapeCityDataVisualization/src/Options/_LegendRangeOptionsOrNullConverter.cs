/*
 * Reads legend ranges as a list of _LegendRangeOption objects from either an array of objects or a
 * single object. A non-empty single object becomes a one-item list, an empty one gives an empty
 * list, and null or undefined gives null. In an array, reading stops at the first empty object and
 * keeps the ranges gathered so far. A non-object item is reported and the whole list is dropped by
 * returning null.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _LegendRangeOptionsOrNullConverter : _JsonDeserializerConverter<List<ILegendRangeOption>>
    {
        public _LegendRangeOptionsOrNullConverter(bool strictMode) : base(strictMode)
        {
        }

        public override List<ILegendRangeOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.Null || json.ValueKind == JsonValueKind.Undefined)
            {
                return null;
            }
            else if (json.ValueKind == JsonValueKind.Array)
            {
                var ret = new List<ILegendRangeOption>();
                foreach (var it in json.EnumerateArray())
                {
                    if (it.ValueKind == JsonValueKind.Object)
                    {
                        var ele = new _LegendRangeOption(null, context._strictMode);
                        // An empty object acts as a terminator: for [r1, {}, r2], with r1 and r2
                        // non-empty, only r1's range is returned and r2 is never read.
                        if (!it.IsEmptyObject())
                        {
                            ele = jsonMergeInto(ele, it, context);
                            // The merge result is added without a null check.
                            ret.push(ele);
                        }
                        else
                        {
                            return ret;
                        }
                    }
                    else
                    {
                        _processError(it, context, ErrorCode._Unexpected_object_value);
                        // One bad item discards even the ranges already gathered, unlike the
                        // empty-object case, which returns them.
                        return null;
                    }
                }
                return ret;

            }
            else if (json.ValueKind == JsonValueKind.Object)
            {
                if (!json.IsEmptyObject())
                {
                    var ret = new _LegendRangeOption(null, context._strictMode);
                    ret = jsonMergeInto(ret, json, context);
                    // A lone object is wrapped so callers always receive a list, whichever form
                    // the JSON used.
                    return new List<ILegendRangeOption>() { ret };
                }
                else
                {
                    return new List<ILegendRangeOption>();
                }

            }
            else
            {
                // Strings, numbers and booleans are reported and give null rather than an empty
                // list.
                _processError(json, context, ErrorCode._Unexpected_object_value);
                return null;
            }
        }
    }
}
