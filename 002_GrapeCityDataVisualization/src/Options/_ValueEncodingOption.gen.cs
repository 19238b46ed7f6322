/*
 * Converts one value-encoding object by looking at the shape of its "value" property and choosing
 * a fields, range-field or plain value encoding. An array "value" must give a fields encoding with
 * a non-null field, or it is reported. An object "value" is first tried as a range-field encoding
 * and falls back to a plain value encoding when no field results. A missing or null "value" gives
 * null without reporting, while a non-object input or a "value" of any other kind goes to
 * _processError.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using __GrapeCity = GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
public class _ValueEncodingOptionConverter
: _BaseOptionConverter<IValueEncodingOption>
{
    public _ValueEncodingOptionConverter(bool strictMode)
    : base(strictMode)
    {
    }

    public override IValueEncodingOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (JsonConverterHelper.IsNullOrUndefined(json))
        {
            return null;
        }

        if (JsonConverterHelper.IsObject(json))
        {
            _FieldsValueEncodingOption? fieldsValueEncodingOption = null;
            JsonElement? valueEncodingOption = null;
            if (JsonConverterHelper.HasProperty(json, "value"))
            {
                var value = JsonConverterHelper.GetProperty(json, "value");
                if (JsonConverterHelper.IsNullOrUndefined(value))
                {
                    return null;
                }

                if (JsonConverterHelper.IsArray(value))
                {
                    valueEncodingOption = null;
                    // The whole element, not only the "value" array, is handed to the fields
                    // parser, which reads its own properties from it.
                    fieldsValueEncodingOption = new _FieldsValueEncodingOption(valueEncodingOption, context._strictMode)._fromJson(json, context);
                    // The parsed field decides acceptance: an array whose contents produce no
                    // field counts as invalid rather than as an empty encoding.
                    if (fieldsValueEncodingOption.@field != null)
                    {
                        return fieldsValueEncodingOption;
                    }
                    _processError(value, context, ErrorCode.INVALID_OPTION_VALUE);
                    return null;
                }
                else
                {
                    if (JsonConverterHelper.IsObject(value))
                    {
                        _RangeFieldValueEncodingOption? rangeFieldValueEncodingOption = null;
                        valueEncodingOption = null;
                        // The range-field interpretation is tried first, so an object "value" that
                        // satisfies it never reaches the plain value encoding.
                        rangeFieldValueEncodingOption = new _RangeFieldValueEncodingOption(valueEncodingOption, context._strictMode)._fromJson(json, context);
                        if (rangeFieldValueEncodingOption.@field != null)
                        {
                            return rangeFieldValueEncodingOption;
                        }
                        valueEncodingOption = null;
                        // Fallback for object values that did not produce a range field; this
                        // branch returns the plain encoding without any further validity check
                        // here.
                        return new _ValueEncodingOption(valueEncodingOption, context._strictMode)._fromJson(json, context);
                    }
                    _processError(value, context, ErrorCode.INVALID_OPTION_VALUE);
                    return null;
                }
            }
            return null;
        }
        _processError(json, context, ErrorCode.INVALID_OPTION_VALUE);
        return null;
    }
}
} // namespace GrapeCity.DataVisualization.Options
