namespace GrapeCity.DataVisualization.Chart;

using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

/// <summary>
/// JSON converter from JSON boolean or null to boolean
/// produces default value if value is null or not a boolean
/// </summary>
public class _BooleanConverter : _JsonDeserializerConverter<bool?>
{
    bool? _defaultValue;

    public _BooleanConverter(bool strictMode, bool? defaultValue = null) : base(strictMode)
    {
        _defaultValue = defaultValue;
    }

    /// <summary>
    /// Null and non-boolean input both yield the configured default, which may itself be null.
    /// </summary>
    public override bool? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (json._isNull())
        {
            return _defaultValue;
        }
        if (json._isBoolean())
            return json._getBoolean();

        // A number or string such as 1 or "true" is never coerced; it is reported and replaced by
        // the default.
        _processError(json, context, ErrorCode.LegalBooleanValueRequired);
        return _defaultValue;
    }
}
