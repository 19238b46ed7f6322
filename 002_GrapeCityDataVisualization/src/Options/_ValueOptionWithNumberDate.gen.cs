/*
 * Reads a value option from a bare number, a date or an object, giving a _ValueOption tagged
 * Number or DateTime. Numbers are checked first, then dates, then objects, so a JSON number is
 * never read as a date. A number or date that resolves to NaN is passed to _processError. An
 * object is checked in advance for convertible "type" and "value" entries before the full
 * _ValueOption parse, and anything else, such as a boolean or an array, is reported through
 * _processError.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using __GrapeCity = GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Options {
public class _ValueOptionWithNumberDateConverter
: _BaseOptionConverter<IValueOption>
{
    public _ValueOptionWithNumberDateConverter(bool strictMode)
    : base(strictMode)
    {
    }

    public override IValueOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (JsonConverterHelper.IsNullOrUndefined(json))
        {
            return null;
        }

        if (JsonConverterHelper.IsNumber(json))
        {
            var number  = JsonConverterHelper.GetNumber(json);
            // NaN is rejected so that no Number option carries a value that cannot be compared or
            // plotted.
            if (!double.IsNaN(number))
            {
                return new _ValueOption(null, context._strictMode)
                {
                    type = ValueOptionType.Number,
                    value = number,
                };
            }
            _processError(json, context, ErrorCode.INVALID_OPTION_VALUE);
            return null;
        }
        else
        {
            if (JsonConverterHelper.IsDate(json))
            {
                // The date is stored as its getTime() timestamp, so a DateTime option keeps a
                // number in value just as a Number option does.
                var time_stamp = JsonConverterHelper.GetDate(json).getTime();
                if (!double.IsNaN(time_stamp))
                {
                    var result = new _ValueOption(null, context._strictMode);
                    // The raw element is kept on the option through _setOption before type and
                    // value are overwritten, which the number branch does not do.
                    result._setOption(json);
                    result.type = ValueOptionType.DateTime;
                    result.value = time_stamp;
                    return result;
                }
                _processError(json, context, ErrorCode.INVALID_OPTION_VALUE);
                return null;
            }
            else
            {
                if (JsonConverterHelper.IsObject(json))
                {
                    // {} gives null without any error, the same as a missing value.
                    if (!JsonConverterHelper.HasProperties(json))
                    {
                        return null;
                    }
                    if (JsonConverterHelper.HasProperty(json, "type"))
                    {
                        // An explicit null or undefined "type" or "value" skips its pre-check and
                        // is left for the _ValueOption parser to handle.
                        if (!JsonConverterHelper.IsNullOrUndefined(JsonConverterHelper.GetProperty(json, "type")))
                        {
                            var _typeValue = new _EnumConverter(_strictMode, typeof(ValueOptionType), null)._fromJson(JsonConverterHelper.GetProperty(json, "type"), context);
                            if (_typeValue == null)
                            {
                                // A "type" the enum converter rejects ends parsing here with null,
                                // before _ValueOption ever sees the object; the converted result
                                // is used only as this gate.
                                return null;
                            }
                        }
                    }
                    if (JsonConverterHelper.HasProperty(json, "value"))
                    {
                        if (!JsonConverterHelper.IsNullOrUndefined(JsonConverterHelper.GetProperty(json, "value")))
                        {
                            var _valueValue = new _NumberConverter(_strictMode, null, true, ErrorCode.INVALID_OPTION_VALUE)._fromJson(JsonConverterHelper.GetProperty(json, "value"), context);
                            if (_valueValue == null)
                            {
                                // Likewise a "value" that the number converter cannot read yields
                                // null here instead of a partly filled option.
                                return null;
                            }
                        }
                    }
                    // Only objects that passed both gates reach the full parse, which reads the
                    // properties again itself.
                    return new _ValueOption(null, context._strictMode)._fromJson(json, context);
                }
            }
        }
        _processError(json, context, ErrorCode.INVALID_OPTION_VALUE);
        return null;
    }
}
} // namespace GrapeCity.DataVisualization.Options
