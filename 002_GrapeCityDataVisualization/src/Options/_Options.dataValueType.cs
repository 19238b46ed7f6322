/*
 * Converts JSON scalars into data values and into lists of them. The single-value converter
 * accepts booleans, numbers, strings and date-times and reports anything else. The list converter
 * runs each entry through a fresh single-value converter built with the same strict mode.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Text.Json.Serialization;
using _T = System.Boolean;


namespace GrapeCity.DataVisualization.Options
{
    public class _DataValueTypeConverter : _JsonDeserializerConverter<DataValueType>
    {
        public _DataValueTypeConverter(_T strictMode) : base(strictMode) { }

        override public DataValueType _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined())
                return null;
            if (json._isBool())
                return json._toBool();
            if (json._isNumber())
                return json._toNumber();
            if (json._isString())
                return json._toString();
            if (json._isDateTime())
                return json._toDateTime();
            _processError(json, context, ErrorCode.Option_InvalidValue);
            return null;
        }
    }
    public class _DataValueTypesConverter : _JsonDeserializerConverter<List<DataValueType>>
    {
        public _DataValueTypesConverter(_T strictMode) : base(strictMode) { }

        override public List<DataValueType> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // Missing input gives a list holding one null, not an empty list or null.
            if (json._isNullOrUndefined())
                return new List<DataValueType> { null };
            _DataValueTypeConverter converter = new _DataValueTypeConverter(_strictMode);
            if (json._isArray())
            {
                var jsonArray = json._toArray();
                var result = new List<DataValueType>();
                foreach (var item in jsonArray)
                {
                    // Null entries are kept as null placeholders, while entries whose conversion
                    // fails are dropped; for [1, null, {}] the result is [1, null], with the
                    // object reported.
                    if(item._isNullOrUndefined())
                    {
                        result.push(null);
                        continue;
                    }
                    var value = converter._fromJson(item, context);
                    if(value != null)
                        result.push(value);
                }
                return result;
            }
            else
            {
                // A lone scalar becomes a one-element list; if it cannot be converted, the method
                // returns null instead.
                var value = converter._fromJson(json, context);
                if (value != null)
                    return new List<DataValueType> { value };
            }
            return null;
        }
    }
}
