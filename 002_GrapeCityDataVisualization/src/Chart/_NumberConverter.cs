/*
 * Converts a JSON number to a double and gives the configured default for JSON null and for any
 * rejected input. Rejected input is reported with _errorCode, except that a non-integral value,
 * when integers are required, is reported as IntegerRequired.
 */
namespace GrapeCity.DataVisualization.Chart;

using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

/// <summary>
/// Represents number converter.
/// valid input values: JSON number or JSON null
/// valid output values: double (not NaN) or default value
/// convert JSON null to default value
/// </summary>
public class _NumberConverter : _JsonDeserializerConverter<double?>
{
    double? _defaultValue;
    ErrorCode _errorCode;
    /// <summary>
    /// When true, a number with a fractional part such as 1.5 is rejected before the NaN check.
    /// </summary>
    bool _isInteger;

    public _NumberConverter(bool strictMode, double? defaultValue = null, bool isInteger = false, ErrorCode errorCode = ErrorCode.LegalNumberValueRequired) : base(strictMode)
    {
        _defaultValue = defaultValue;
        _errorCode = errorCode;
        _isInteger = isInteger;
    }

    public override double? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (json._isNull())
        {
            return _defaultValue;
        }
        if (json._isNumber())
        {
            var value = json._getNumber();
            if (this._isInteger)
            {
                if (!_Utility._isInteger(value))
                {
                    _processError(json, context, ErrorCode.IntegerRequired);
                    return _defaultValue;
                }
            }
            // NaN is reported with the same error code as a non-number value.
            if (!Functions.isNaN(value))
            {
                return value;
            }
            _processError(json, context, _errorCode);
            return _defaultValue;
        }
        _processError(json, context, _errorCode);
        return _defaultValue;
    }
}
