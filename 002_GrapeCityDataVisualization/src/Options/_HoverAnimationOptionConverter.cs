/*
 * Reads a hover animation setting that may be a boolean shorthand or an object. False, null and
 * undefined all give null, and true gives a _HoverAnimationOption with no merged properties. An
 * object is merged into a new option, and other kinds go to _processError with a null result.
 */
using GrapeCity.DataVisualization.Chart;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _HoverAnimationOptionConverter : _BaseOptionConverter<IHoverAnimationOption>
    {
        public _HoverAnimationOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IHoverAnimationOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.Null || json.ValueKind == JsonValueKind.Undefined)
            {
                return null;
            }
            else if (json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.False)
            {
                if (!json.GetBoolean())
                {
                    // False is treated like an absent value: no option object is created at all.
                    return null;
                }
                else
                {
                    return new _HoverAnimationOption(null, context._strictMode);
                }
            }
            else if (json.ValueKind == JsonValueKind.Object)
            {
                var ret = new _HoverAnimationOption(null, context._strictMode);
                ret = jsonMergeInto(ret, json, context);
                // The merge result is returned as is, with no error check on a null outcome.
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
