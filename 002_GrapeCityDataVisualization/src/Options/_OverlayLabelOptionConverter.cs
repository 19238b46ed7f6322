/*
 * Converts a JSON overlay label into an IOverlayLabelOption built on _ReferenceLineLabelOption: an
 * object is read field by field, a bare string becomes the label text, and null-like input yields
 * null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options;

public class _OverlayLabelOptionConverter : _BaseOptionConverter<IOverlayLabelOption>
{
    public _OverlayLabelOptionConverter(bool strictMode) : base(strictMode)
    {
    }

    public override IOverlayLabelOption _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (json.__isNullLike()) return null;
        if (json.ValueKind == JsonValueKind.Object)
        {
            return _BaseOptionExtension._fromJson(new _ReferenceLineLabelOption(null, context._strictMode), json, context);
        }

        if (json.ValueKind == JsonValueKind.String)
        {
            // For example, "Max" gives a label whose text is "Max", with every other field left as
            // the constructor sets it.
            string text = json.__asString();
            return new _ReferenceLineLabelOption(null, context._strictMode)
            {
                text = text
            };
        }

        // Arrays, numbers and booleans end up here and are reported as UnknownOption.
        _processError(json, context, ErrorCode.UnknownOption);
        return null;
    }
}
