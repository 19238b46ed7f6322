/*
 * Moves chart values between plain objects and DataValueType wrappers, and reports what kind of
 * value a wrapper holds. _fromAny and _toAny convert in each direction, and _toAnyDictionary
 * applies _toAny to every entry. The other helpers come in pairs: the "Of" form throws
 * RuntimeError with TypeNotSupported when the kind does not match, and the "as" form returns null
 * instead. Kind checks go through Functions.TypeOf, except for dates, which are tested by the
 * wrapped Value being a Date.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class DataValueTypeExtension
    {
        public static DataValueType _fromAny(object value)
        {
            if (value == null)
            {
                return null;
            }

            // An existing wrapper is returned as is rather than wrapped a second time.
            var t = value as DataValueType;
            if (t != null)
            {
                return t;
            }

            var type = TypeScript.Functions.TypeOf(value);
            switch (type)
            {
                case "Number":
                    return new DataValueType(value);
                case "String":
                    return new DataValueType(value);
                case "Boolean":
                    return new DataValueType(value);
            }
            // Dates are tested after the TypeOf switch, so only values not reported as Number,
            // String or Boolean reach this check.
            if (_Utility._anyObjectIsDate(value))
            {
                return new DataValueType(value);
            } else if(value is Char)
            {
                // A Char is stored as a one-character string, so later String checks accept it;
                // e.g. 'x' becomes "x".
                return new DataValueType(((Char)value).ToString());
            }
            // Any other kind of object yields null, the same result as a null input.
            return null;
        }
        
        public static object _toAny(DataValueType value)
        {
            if (value == null)
            {
                return null;
            }

            return value.Value;
        }
        
        public static Dictionary<string, object> _toAnyDictionary(Dictionary<string, DataValueType> value)
        {
            var ret = new Dictionary<string, object>();
            // Every key is kept, and a null wrapper becomes a null value under its key.
            foreach (var kv in value)
            {
                ret[kv.Key] = _toAny(kv.Value);
            }

            return ret;
        }
        
        public static bool _isNumber(DataValueType value)
        {
            return Functions.TypeOf(value) == "Number";
        }

        public static bool _isDate(DataValueType value)
        {
            if (value == null)
            {
                return false;
            }

            return value.Value is Date;
        }
        
        public static bool _isString(DataValueType value)
        {
            return Functions.TypeOf(value) == "String";
        }
        
        public static bool _isBool(DataValueType value)
        {
            return Functions.TypeOf(value) == "Boolean";
        }
        
        /// <summary>
        /// Truthiness in the style of script conditions; it switches on value.Type rather than
        /// Functions.TypeOf.
        /// </summary>
        public static bool _isNonFalse(DataValueType value)
        {
            if (value == null)
            {
                return false;
            }
            switch (value.Type)
            {
                case "Number":
                    // 0 and NaN count as false, so 2.5 gives true and NaN gives false.
                    var dValue = (double)value;
                    return dValue != 0 && !Double.IsNaN(dValue);
                case "String":
                    // Only the empty string is false; " " gives true.
                    return value.ToString() != "";
                case "Boolean":
                    return (bool)value.Value;
                default:
                    // Dates and every other kind throw instead of returning a value.
                    throw new RuntimeError(ErrorCode.TypeNotSupported, value);
            }

        }
        
        /// <summary>
        /// Returns the flag itself for booleans and null for null or any other kind, so callers can
        /// tell false apart from not a boolean.
        /// </summary>
        public static bool? _isBoolean(DataValueType value)
        {
            if (value == null)
            {
                return null;
            }
            if (Functions.TypeOf(value) == "Boolean")
            {
                return (bool)value.Value;
            }
            return null;
        }
        
        public static Date _dateOf(DataValueType value)
        {
            // Unlike _asDate, a non-date throws, so the caller never receives null.
            if (!(value.Value is Date))
            {
                throw new RuntimeError(ErrorCode.TypeNotSupported, value);
            }
            return (Date)value;
        }
        
        public static Date _asDate(DataValueType value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.Value is Date)
            {
                return (Date)value;
            }

            return null;
        }
        
        /// <summary>
        /// The cast is reached only after the kind check, so any non-number throws TypeNotSupported
        /// rather than failing in the conversion.
        /// </summary>
        public static double _numberOf(DataValueType value)
        {
            if (Functions.TypeOf(value) != "Number")
            {
                throw new RuntimeError(ErrorCode.TypeNotSupported, value);
            }
            return (double) value;
        }
        
        public static double? _asNumber(DataValueType value)
        {
            if (value == null)
            {
                return null;
            }
            if (Functions.TypeOf(value) == "Number")
            {
                return (double?)value;
            }
            return null;
        }
        
        public static string _stringOf(DataValueType value)
        {
            if (Functions.TypeOf(value) != "String")
            {
                throw new RuntimeError(ErrorCode.TypeNotSupported, value);
            }
            return (string)value;
        }
        
        public static string _asString(DataValueType value)
        {
            if (value == null)
            {
                return null;
            }
            if (Functions.TypeOf(value) == "String")
            {
                return (string)value;
            }
            return null;
        }
        
        public static bool _equals(DataValueType a, DataValueType b)
        {
            // Equality is left entirely to DataValueType.Equals, so nulls and mixed kinds are
            // handled however that method handles them.
            return DataValueType.Equals(a, b);
        }
    }
}
