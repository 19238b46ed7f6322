/*
 * Reads a list of date format strings from JSON. A string gives a list of one, and an array gives
 * its non-blank strings. False or an empty string gives an empty list, while null, undefined and
 * true give null. Any other shape is reported as invalid and gives null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Text.Json.Serialization;
using _T = System.Boolean;

#nullable disable

namespace GrapeCity.DataVisualization.Options
{
    public class _DateFormatsConverter : _JsonDeserializerConverter<List<string>>
    {
        public _DateFormatsConverter(_T strictMode) : base(strictMode) { }

        override public List<string> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined())
                return null;
            if (json._isBool())
            {
                if (json._toBool() == false)
                    return new List<string>();
                return null;
            }
            if (json._isString())
            {
                if(json._toString()._isNullOrEmptyString() == false)
                    return new List<string> { json._toString() };
                return new List<string>();
            }
            if (json._isArray())
            {
                var arr = new List<string>();
                var jsonArray = json._toArray();
                foreach (var item in jsonArray)
                {
                    if (item._isString())
                    {
                        var token = item._toString();
                        if(token._isNullOrEmptyString())
                            continue;
                        // Whitespace-only strings are skipped, but the tokens that are kept are
                        // stored untrimmed; ["yyyy", " ", 5] yields ["yyyy"], with 5 reported as
                        // invalid.
                        if (token.trim().Length > 0)
                            arr.push(token);
                    }
                    else
                    {
                        // A non-string entry is reported and skipped while the rest of the array
                        // is still read.
                        _processError(item, context, ErrorCode.Option_InvalidValue);
                    }
                }
                return arr;
            }
            _processError(json, context, ErrorCode.Option_InvalidValue);
            return null;
        }
    }
}
