/*
 * Converts a JSON object into an IOption of the type named by _optionType through
 * JsonOption.toOption. JSON null yields null. Any value that is not an object is reported with
 * _errorCode, and then the converter returns null or, if configured, an option built from no JSON.
 */
namespace GrapeCity.DataVisualization.Chart;

using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

public class _OptionConverter : _BaseOptionConverter<IOption>
{
    private string _optionType;
    private bool _emptyReturnNull;
    private bool _nonNullReturnDefaultOption;
    private ErrorCode _errorCode;

    public _OptionConverter(bool strictMode, string optionType, bool emptyReturnNull = false,
        bool nonNullReturnDefaultOption = false, ErrorCode errorCode = ErrorCode.UnexpectedValue) : base(strictMode)
    {
        _optionType = optionType;
        _emptyReturnNull = emptyReturnNull;
        _nonNullReturnDefaultOption = nonNullReturnDefaultOption;
        _errorCode = errorCode;
    }

    /// <summary>
    /// converts JSON value to any IOption
    /// </summary>
    public override IOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        // This check runs before the null test, so an empty object {} can be treated as absent
        // instead of being parsed into an option.
        if (this._emptyReturnNull)
        {
            if (json._isEmptyObject())
            {
                return null;
            }
        }
        if (json._isNull())
        {
            return null;
        }
        if (json._isObject())
        {
            return JsonOption.toOption<IOption>(this._optionType, json, context);
        }

        this._processError(json, context, this._errorCode);
        if (!this._nonNullReturnDefaultOption)
        {
            return null;
        }

        // With null passed as the JSON, toOption builds the option of this type from no input
        // values.
        return JsonOption.toOption<IOption>(this._optionType, null, context);
    }
}
