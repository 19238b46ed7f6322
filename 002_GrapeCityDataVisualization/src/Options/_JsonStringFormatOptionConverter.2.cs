using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>   A JSON string format option converter. </summary>
    public class _JsonStringFormatOptionConverter : _BaseJsonStringPatternConverter<IFormatOption>
    {
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="strictMode">   true to strict mode. </param>
        /// <param name="ignoreCase">   (Optional) true to ignore case. </param>
        public _JsonStringFormatOptionConverter(bool strictMode, string pattern = null, bool ignoreCase = false) : base(strictMode, pattern, ignoreCase) { }


        /// <summary>   From JSON converter ,convert JsonElement to object. </summary>
        ///
        /// <param name="json">     The JSON. </param>
        /// <param name="context">  The context. </param>
        ///
        /// <returns>   Converted value. </returns>

        public override IFormatOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var fromatOption = new _FormatOption(null, context._strictMode);
            fromatOption.value = json._jsonElementToValue<string>();
            return fromatOption;
        }
    }
}
