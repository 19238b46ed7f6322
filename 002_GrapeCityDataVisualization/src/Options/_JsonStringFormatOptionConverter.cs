/*
 * Wraps a JSON string unchanged into a format option. Any checking of the text is left to the base
 * pattern converter, whose pattern is null unless the caller passes one.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringFormatOptionConverter :
        _BaseJsonStringPatternConverter<IFormatOption>
    {
        public _JsonStringFormatOptionConverter(bool strictMode, string pattern = null,
            bool ignoreCase = false)
            : base(strictMode, pattern, ignoreCase)
        {
        }
        public override IFormatOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var text = _JsonElementExtension._getString(json);
            // The text is neither trimmed nor parsed, so the option's value is exactly the string
            // that was read.
            return new _FormatOption(null, context._strictMode) { value = text };
        }
    }
}
