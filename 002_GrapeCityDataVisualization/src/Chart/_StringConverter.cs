/*
 * Returns the text of a JSON string and null for JSON null; any other kind of value is reported as
 * LegalStringValueRequired and yields null.
 */
namespace GrapeCity.DataVisualization.Chart;

using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

public class _StringConverter : _JsonDeserializerConverter<string?>
{
    public _StringConverter(bool strictMode) : base(strictMode) { }

    public override string? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (json._isNull())
        {
            return null;
        }
        if (json._isString())
        {
            return json._getString();
        }
        // Numbers and booleans are not turned into text.
        _processError(json, context, ErrorCode.LegalStringValueRequired);
        return null;
    }
}
