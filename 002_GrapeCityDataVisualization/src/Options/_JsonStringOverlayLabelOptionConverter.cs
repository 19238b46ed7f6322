/*
 * Wraps a JSON string as an overlay label. The string becomes the text of a new reference-line
 * label option, which carries the context's strict mode. The pattern and ignoreCase values are
 * passed unchanged to the base converter.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringOverlayLabelOptionConverter : _BaseJsonStringPatternConverter<IOverlayLabelOption>
    {
        public _JsonStringOverlayLabelOptionConverter(bool strictMode, string? pattern = null, bool ignoreCase = false)
        : base(strictMode, pattern, ignoreCase)
        {
        }

        public override IOverlayLabelOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var text = _JsonElementExtension._getString(json);
            var overlayLabel = new _ReferenceLineLabelOption(null, context._strictMode);
            ((IOverlayLabelOption)overlayLabel).text = text;
            return overlayLabel;
        }

    }
}
