/*
 * Converts a JSON plot offset setting into a list of at most two value options: the first is a
 * percentage offset, and the second, when the setting is given as text, is a pixel offset.
 * _fromJson branches on the kind of JSON it gets: a bare number, a text pair, a single object, or
 * an array of objects. The private helpers parse the text parts and check the object forms.
 * Problems are reported through _processError with code AN0103, while the method still returns
 * whatever list it has built so far.
 */
namespace GrapeCity.DataVisualization.Options;

using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

public class _PlotConfigOffsetArrayConverter : _BaseOptionConverter<List<IValueOption?>>
{
    public _PlotConfigOffsetArrayConverter(bool strictMode) : base(strictMode)
    {
    }

    public override List<IValueOption?> _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        var values = new List<IValueOption?>();
        // Null input means no offset, so the result is an empty list rather than null.
        if (json._isNull()) return values;

        if (json._isNumber())
        {
            var offset = _ValueOptionExtension._percentageValueOption(json._getNumber(), json);
            if (offset == null) _processError(json, context, ErrorCode.AN0103);
            // The result is added even when it is null, so a bad number still yields a one-item
            // list.
            values.push(offset);
            return values;
        }

        if (json._isString())
        {
            var str = json._getString();
            if (_NativeExtension._isNullOrEmptyString(str)) return values;
            // The text is split on the literal separator shown. More than two parts is reported as
            // an error, but only the first two parts are used.
            var parts = str.split((" , "));
            if (parts.Count > 2) _processError(json, context, ErrorCode.AN0103);

            IValueOption? first = null;
            if (parts.Count >= 1)
            {
                first = this._parsePlotConfigOffsetOption(parts[0]);
                // The first part must be a percentage between 0 and 1; a value outside that range
                // is clamped by _isValidOffsetValueOption and reported.
                if (first == null || !this._isValidOffsetValueOption(first)) _processError(json, context, ErrorCode.AN0103);
            }

            IValueOption? second = null;
            if (parts.Count >= 2)
            {
                second = this._parsePlotConfigPixelOption(parts[1]);
                if (second == null) _processError(json, context, ErrorCode.AN0103);
            }

            // Both slots are pushed even when parsing failed or there was no second part, so a
            // string input always gives exactly two entries, either of which may be null.
            values.push(first);
            values.push(second);

            return values;
        }
        else if(json._isObject())
        {
            var value = this._parseOffsetValueOption(json, context);
            values.push(value);
            return values;
        }
        else if (json._isArray())
        {
            var arrayValues = json._arrValues();
            for (var i = 0; i < arrayValues.Count; i += 1)
            {
                // Elements after the second are skipped without reporting an error.
                if (i > 1) break; // Array.Length <= 2
                var value = this._parseOffsetValueOption(arrayValues[i], context);
                values.push(value);
            }
            return values;
        }

        _processError(json, context, ErrorCode.AN0103);
        return values;
    }

    /// <summary>
    /// Clamps a percentage outside the range 0 to 1 in place and returns false so the caller
    /// reports it; for example, 1.5 becomes 1 and -0.2 becomes 0. Null options and options of other
    /// types count as valid.
    /// </summary>
    private bool _isValidOffsetValueOption(IValueOption? a)
    {
        if (a != null && a.type == ValueOptionType.Percentage)
        {
            if (a.value < 0)
            {
                a.value = 0;
                return false;
            }
            else if (a.value > 1)
            {
                a.value = 1;
                return false;
            }
        }
        return true;
    }
    private IValueOption? _parsePlotConfigOffsetOption(string a)
    {
        // A value read with the % unit is divided by 100, so 25 becomes 0.25; a NaN result falls
        // through to the unitless attempt.
        var percentage = _ValueOptionExtension._parseValueWithUnit(a, "%") / 100;
        if (!double.IsNaN(percentage)) return _ValueOptionExtension._percentageValueOption(percentage);

        // Without the % unit, the number is taken as the fraction as it stands.
        percentage = _ValueOptionExtension._parseValueWithUnit(a, "");
        if (!double.IsNaN(percentage)) return _ValueOptionExtension._percentageValueOption(percentage);

        return null;
    }
    private IValueOption? _parsePlotConfigPixelOption(string a)
    {
        // Pixel values get no range check, unlike the percentage part.
        var pixel = _ValueOptionExtension._parseValueWithUnit(a, "px");
        if (!double.IsNaN(pixel)) return _ValueOptionExtension._pixelValueOption(pixel);

        pixel = _ValueOptionExtension._parseValueWithUnit(a, "");
        if (!double.IsNaN(pixel)) return _ValueOptionExtension._pixelValueOption(pixel);

        return null;
    }
    private IValueOption? _parseOffsetValueOption(JsonElement json, IJsonDeserializerContext context)
    {
        if (json._isObject())
        {
            // An empty object gives a null entry in the list.
            if (json._isEmptyObject()) return null;

            if (json._hasProperty("type"))
            {
                if (!json._property("type")._isNull())
                {
                    // The converted type and value are only checked for failure and then
                    // discarded, because the whole option is read from the object afterwards; a
                    // null or missing type or value is let through.
                    var type = new _EnumConverter(this._strictMode, typeof(ValueOptionType), null)._fromJson(json._property("type"), context);
                    if (type == null) return null;
                }
            }

            if (json._hasProperty("value"))
            {
                if (!json._property("value")._isNull())
                {
                    var value = new _NumberConverter(this._strictMode)._fromJson(json._property("value"), context);
                    if (value == null) return null;
                }
            }

            return _JsonOptionReader._readOption<_ValueOption>(new _ValueOption(null, context._strictMode), json, context);
        }

        // Non-object elements, such as a number inside the array, are reported and give null.
        _processError(json, context, ErrorCode.AN0103);
        return null;
    }
}
