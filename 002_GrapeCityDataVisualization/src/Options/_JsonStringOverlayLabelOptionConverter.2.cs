/*
 * Wraps a JSON string as an overlay label option by storing the whole string as the text of a new
 * _ReferenceLineLabelOption. The option carries the context's strict mode, and the pattern and
 * ignore-case flag are only passed on to the base converter.
 */
using System.Linq.Expressions;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringOverlayLabelOptionConverter : _BaseJsonStringPatternConverter<IOverlayLabelOption>
    {
        public _JsonStringOverlayLabelOptionConverter(bool strictMode, string pattern = null, bool ignoreCase = false)
            : base(strictMode, pattern, ignoreCase){
        }

        public override IOverlayLabelOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var str = json._stringValue();
            IOverlayLabelOption option = new _ReferenceLineLabelOption(null, context._strictMode);
            option.text = str;
            return option;
        }
    }
}
