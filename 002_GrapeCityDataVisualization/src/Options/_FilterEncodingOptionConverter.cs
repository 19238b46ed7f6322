/*
 * Chooses which filter option class to build from a JSON object by checking its properties. An
 * object with "conditions" becomes a _FilterConditionsEncodingOption, and otherwise one with
 * "value" becomes a _FieldValueFilterEncodingOption. Each is filled by jsonMergeInto using the
 * context's strict mode. Null, undefined, non-object values and objects with neither property
 * yield null without any error.
 */
using GrapeCity.DataVisualization.Chart;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _FilterEncodingOptionConverter : _BaseOptionConverter<IFilterEncodingOption>
    {
        public _FilterEncodingOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IFilterEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.Null || json.ValueKind == JsonValueKind.Undefined)
            {
                return null;
            }
            else if (json.ValueKind == JsonValueKind.Object)
            {
                // _FilterConditionsEncodingOption
                if (json.HasProperty("conditions"))
                {
                    var ret = new _FilterConditionsEncodingOption(null, context._strictMode);
                    ret = jsonMergeInto(ret, json, context);
                    if (ret != null)
                    {
                        return ret;
                    }
                    else
                    {
                        // A null merge result ends the method here, so it never falls through to
                        // the "value" check.
                        _processError(json, context, ErrorCode._Unexpected_object_value);
                        return null;
                    }
                }

                // _FieldValueFilterEncodingOption

                if (json.HasProperty("value"))
                {
                    var ret = new _FieldValueFilterEncodingOption(null, context._strictMode);
                    ret = jsonMergeInto(ret, json, context);
                    if (ret != null)
                    {
                        return ret;
                    }
                    else
                    {
                        // Unlike the conditions branch this has no return, but execution reaches
                        // the final return null, so the result is the same.
                        _processError(json, context, ErrorCode._Unexpected_object_value);
                    }
                }
            }
            return null;
        }
    }
}
