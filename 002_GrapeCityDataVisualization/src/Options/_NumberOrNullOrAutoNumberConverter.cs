/*
 * Reads a numeric option where null, undefined, "auto" and "autosize" all return null, and a JSON
 * number is returned as a double. Any other string or JSON type is reported as ORC_INVALID_TYPE
 * and also yields null. By the result alone, callers cannot tell invalid input from auto.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
#nullable enable

namespace GrapeCity.DataVisualization.Options
{
    public partial class _NumberOrNullOrAutoNumberConverter:_JsonDeserializerConverter<double?>
    {
        public _NumberOrNullOrAutoNumberConverter(bool strictMode):base(strictMode)
        {

        }
        public override double? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined()) return null;
            if (json._isTypeNumber())
            {
                return json._asFloat64();
            }
            else if (json._isTypeString())
            {
                if (json._asString() == "auto" || json._asString() == "autosize")
                {
                    return null;
                }
                else
                {
                    this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
                    return null;
                }

            }
            else
            {
                this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
                return null;
            }
        }
    }
}
