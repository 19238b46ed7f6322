/*
 * Converts a JSON array of integers, or a single number, into a list of ints, and returns null for
 * JSON null. Each element goes through toInteger, and one failed element makes the whole result
 * null. A non-integral number is reported and then floored rather than rejected.
 */
namespace GrapeCity.DataVisualization.Chart;

using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

public class _IntegerArrayConverter : _JsonDeserializerConverter<List<int>>
{
    public _IntegerArrayConverter(bool strictMode) : base(strictMode) { }

    public override List<int>? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (json._isNull())
        {
            return null;
        }
        if (json._isArray())
        {
            var result = new List<int>();
            foreach (var item in json._getArray())
            {
                var jsonValue = this.toInteger(item, context);
                if (jsonValue == null)
                {
                    // toInteger yields null for a null item, a non-number item or NaN, so the list
                    // is never returned partly filled.
                    return null;  //converter fails if sub conversion fails
                }
                result.push((int)jsonValue);
            }
            return result;
        }
        else if (json._isNumber())
        {
            var value = this.toInteger(json, context);
            if (value == null)
            {
                return null;  //converter fails if sub conversion fails
            }
            // A lone number is wrapped in a one-item list, e.g. 5 gives [5].
            return new List<int> { (int)value };
        }
        // Strings, booleans and objects are neither arrays nor numbers.
        _processError(json, context, ErrorCode.LegalStringValueRequired);
        return null;
    }

    private int? toInteger(JsonElement json, IJsonDeserializerContext context)
    {
        if (json._isNull())
        {
            return null;
        }
        if (json._isNumber())
        {
            var jsonValue = json._getNumber();
            //convert to integer (floor)
            if (!_Utility._isInteger(jsonValue))
            {
                // The error is reported first, and the value is then floored, e.g. 2.7 gives 2 and
                // -2.5 gives -3.
                _processError(json, context, ErrorCode.IntegerRequired);
                // NaN has no integer floor, so it fails the item instead.
                if (Functions.isNaN(jsonValue))
                {
                    return null;
                }
                return (int?)Math.floor(jsonValue);
            }
            return (int)jsonValue;
        }
        _processError(json, context, ErrorCode.LegalStringValueRequired);
        return null;
    }
}
