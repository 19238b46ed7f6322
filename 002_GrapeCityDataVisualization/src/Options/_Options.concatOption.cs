/*
 * Reads a concat option from one of three JSON shapes: a string or number naming a ConcatType
 * value, an array of integers that becomes a CUSTOM option, or an object deserialized field by
 * field. Null or undefined gives null, and any other shape is reported as invalid and also gives
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Text.Json.Serialization;
using _T = System.Boolean;

namespace GrapeCity.DataVisualization.Options
{
    public class _ConcatOptionConverter : _BaseOptionConverter<IConcatOption>
    {
        public _ConcatOptionConverter(_T strictMode): base(strictMode) { }

        override public IConcatOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined())
                return null;

            if (json._isString() || json._isNumber())
            {
                // The value must match a ConcatType member; if it matches none, the null result
                // falls through to the error report below.
                var value = json._toEnumValueOrNull(typeof(ConcatType));
                if (value != null)
                {
                    var type = value._enumValueToEnum<ConcatType>(typeof(ConcatType));
                    return new _ConcatOption(null, context._strictMode)
                    {
                        type = type,
                    };
                }
                _processError(json, context, ErrorCode.Option_InvalidValue);
                return null;
            }
            if (json._isArray())
            {
                var customArray = new List<int>();
                var elements = json._toArray();
                foreach (var item in elements)
                {
                    if (item._isNumber())
                    {
                        // A fractional number is reported as invalid and is then still passed to
                        // the integer conversion.
                        if (item._toNumber()._isInteger() == false)
                            _processError(item, context, ErrorCode.Option_InvalidValue);
                        customArray.push(item._toIntOrThrow());
                    }
                    else
                    {
                        _processError(item, context, ErrorCode.Option_InvalidArrayValue);
                    }
                }
                // The custom array is used only if every element was a number; for [1, 2, "x"]
                // only two of three are kept, the counts differ and the result is null.
                if (customArray.Count == elements.Count)
                {
                    return new _ConcatOption(null, context._strictMode)
                    {
                        type = ConcatType.CUSTOM,
                        customArray = customArray,
                    };
                }
                return null;
            }
            if (json._isNonNullObject())
                return _DeserializerUtility.deserializeObject(new _ConcatOption(null, context._strictMode),json, context);
            _processError(json, context, ErrorCode.Option_InvalidValue);
            return null;
        }
    }
}
