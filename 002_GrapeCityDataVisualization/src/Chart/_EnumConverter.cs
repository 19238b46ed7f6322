namespace GrapeCity.DataVisualization.Chart;

using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

/// <summary>
/// _EnumConverter for any enum
/// valid input : enum member name |
///   numeric enum value
/// valid output : numeric enum value or default
/// </summary>
public class _EnumConverter : _JsonDeserializerConverter<int?>
{
    System.Type _enumType;
    int? _defaultValue;

    public _EnumConverter(bool strictMode, System.Type enumType, int? defaultValue = null) : base(strictMode)
    {
        _enumType = enumType;
        _defaultValue = defaultValue;
    }

    /// <summary>
    /// fromJson(json) convert JSON input value to number (enum value)
    /// </summary>

    public override int? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (json._isNull())
        {
            return _defaultValue;
        }

        if (!json._isString() && !json._isNumber())
        {
            _processError(json, context, ErrorCode.LegalStringValueRequired);
            return _defaultValue;
        }
        // A string or number that matches no member of the enum type comes back null and is
        // reported below.
        int? value = _EnumExtension._toEnumValueOrNull(json, _enumType);
        if (value != null)
            return value;

        _processError(json, context, ErrorCode.LegalStringValueRequired);
        return _defaultValue;
    }
}
