using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>   A JSON string label angle converter. </summary>
    public class _JsonStringLabelAngleConverter : _BaseJsonStringPatternConverter<List<double?>>
    {
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="strictMode">   true to strict mode. </param>
        /// <param name="ignoreCase">   (Optional) true to ignore case. </param>

        public _JsonStringLabelAngleConverter(bool strictMode, string pattern = null, bool ignoreCase = false) : base(strictMode, pattern, ignoreCase) { }

        /// <summary>   From JSON converter ,convert JsonElement to object. </summary>
        ///
        /// <param name="json">     The JSON. </param>
        /// <param name="context">  The context. </param>
        ///
        /// <returns>   Converted value. </returns>

        public override List<double?> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var values = new List<double?>();
            foreach (var item in json._jsonElementToValue<string>().split(","))
            {
                var str = item.trim();
                if (str != "" && new RegExp(@"^(-?\d+\.?\d*)$").test(str))
                    values.push(Functions.parseInt(str));
                else
                    values.push(default(double?));
            }

            return values;
        }
    }
}
