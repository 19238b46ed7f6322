/*
 * Returns a JSON string value unchanged. The optional pattern and case-insensitivity checks are
 * left to the base pattern converter, which receives both settings.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonStringConverter : _BaseJsonStringPatternConverter<string>
    {
        public _JsonStringConverter(bool strictMode, string pattern = null, bool ignoreCase = false)
            : base(strictMode, pattern, ignoreCase)
        {

        }

        public override string _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return json._getString();
        }
    }
}
