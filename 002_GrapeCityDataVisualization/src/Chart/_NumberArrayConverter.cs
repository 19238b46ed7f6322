/*
 * Converts a JSON array of numbers into a list of doubles. Items are read by
 * _ArrayConverter._toArrayOption through a per-item _NumberConverter. The count is then checked
 * against an optional expected length, and null items are replaced by an optional default item
 * value.
 */
namespace GrapeCity.DataVisualization.Chart;

using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

/// <summary>
/// Represents JSON converter from JSON array of numbers to array of double
/// </summary>
/// <example>
/// var converter = new _NumberArrayConverter(true);
/// converter._fromJson([200, 2]).should.eql([200, 2]);
/// converter._fromJson(false) throws error;
/// </example>
public class _NumberArrayConverter : _JsonDeserializerConverter<List<double>>
{
    /// <summary>
    /// When set, the array must have exactly this many items.
    /// </summary>
    private readonly int? _expectedLength;
    /// <summary>
    /// Stands in for null items; without it a null item fails the conversion.
    /// </summary>
    private readonly double? _defaultItemValue;

    public _NumberArrayConverter(bool strictMode, int? expectedLength = null, double? defaultItemValue = null) : base(strictMode)
    {
        _expectedLength = expectedLength;
        _defaultItemValue = defaultItemValue;
    }

    public override List<double>? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        // _fromJsonToDouble gives null for a JSON null item or a non-number item, so such items
        // reach the loop below as null.
        List<double?>? values = _ArrayConverter._toArrayOption(json, context, null, this._fromJsonToDouble, false);
        if (values != null)
        {
            var expectedLength = this._expectedLength;
            if (expectedLength != null)
            {
                // A wrong count is reported. A longer list is cut to the expected length, e.g. 3
                // items with length 2 keep the first two, while a shorter list fails.
                if (values.Count != expectedLength)
                {
                    _processError(json, context, ErrorCode.LegalStringValueRequired);
                    if (values.Count > expectedLength)
                    {
                        values = values.slice(0, (int)expectedLength);
                    }
                    else
                    {
                        values = null;
                    }
                }
            }
        }

        if (values == null)
        {
            return null;
        }

        var result = new List<double>();
        var defaultItemValue = this._defaultItemValue;
        foreach (var value in values)
        {
            // A null item takes defaultItemValue; without one, strict mode throws and otherwise
            // the whole result is null.
            if (value != null)
            {
                result.push((double)value);
            }
            else if (defaultItemValue != null)
            {
                result.push((double)defaultItemValue);
            }
            else if (_isStrictMode(context))
            {
                throw new OptionError(ErrorCode.LegalStringValueRequired, value!);
            }
            else
            {
                return null; //not allow null
            }
        }

        return result;
    }

    double? _fromJsonToDouble(JsonElement json, IJsonDeserializerContext context)
    {
        // Each item gets a new _NumberConverter with no default value, so a null result marks a
        // missing or invalid item.
        var converter = new _NumberConverter(_strictMode);
        return converter._fromJson(json, context);
    }
}
