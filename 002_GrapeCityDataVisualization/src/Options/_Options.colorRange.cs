/*
 * Reads a color-range setting into a list, accepting either an array or a single object, which is
 * treated as an array of one; null or undefined input yields an empty list rather than null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Text.Json.Serialization;
using _T = System.Boolean;

namespace GrapeCity.DataVisualization.Options
{
    public class _ColorRangeOptionArrayConverter :
        _JsonDeserializerConverter<List<IColorRangeOption>>
    {
        public _ColorRangeOptionArrayConverter(_T strictMode): base(strictMode){ }

        override public List<IColorRangeOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if(json._isNullOrUndefined())
                return new List<IColorRangeOption>();
            List<JsonElement> jsonElements = new List<JsonElement>();
            if (json._isArray())
                jsonElements = json._toArray();
            else
                jsonElements = new List<JsonElement>() { json };

            List<IColorRangeOption> colorRanges = new List<IColorRangeOption>();
            foreach (var item in jsonElements)
            {
                // Reading stops at the first null, non-object or undeserializable entry and keeps
                // only what came before it, so for [a, b, 5, c] the result holds a and b.
                if (item._isNullOrUndefined())
                    break;
                if(item._isNonNullObject() == false)
                    break;
                var r = _DeserializerUtility.deserializeObject(new _ColorRangeOption(null, context._strictMode), item, context);
                if(r == null)
                {
                    // Only a failed deserialization is reported; null and non-object entries end
                    // the loop without a report.
                    _processError(item, context, ErrorCode.Option_InvalidValue);
                    break;
                }
                colorRanges.push(r);
            }

            return colorRanges;
        }
    }   
}
