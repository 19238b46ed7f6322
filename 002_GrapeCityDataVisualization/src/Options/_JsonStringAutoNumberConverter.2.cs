/*
 * Passes the strings "Auto" and "Min" and the InvalidEnumString code to the string-enum base.
 * _fromJson returns null in every case, so a matched string produces no numeric value.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringAutoNumberConverter :
        GrapeCity.DataVisualization.Chart._BaseJsonStringEnumConverter<double?>
    {
        public _JsonStringAutoNumberConverter(bool strictMode) : base(
            strictMode,
            new List<string> { "Auto", "Min" },
            Chart.ErrorCode.InvalidEnumString
        ) { }
        public override double? _fromJson(JsonElement json, Chart.IJsonDeserializerContext context)
        {
            return null;
        }
    }
}
