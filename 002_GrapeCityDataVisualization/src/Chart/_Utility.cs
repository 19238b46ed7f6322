/*
 * Static helpers shared across the chart code. Many of them forward to _NativeExtension for
 * platform-specific work: font choice, hashing, date parsing, property access by name, formatting,
 * and type tests and conversions. The others are plain numeric and list routines. Each
 * _anyObjectTo converter checks for null and then runs the matching _anyObjectIs test before the
 * native conversion. Each failure throws a RuntimeError with its own error code.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Security.Cryptography;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Utility
    {
        /// <summary>
        /// macOS gets "system-ui" and every other platform gets "Tahoma".
        /// </summary>
        public static string _getDefaultFontFamily()
        {
            if(_NativeExtension._isMacOS()){
                return "system-ui";
            }
            else{
                return "Tahoma";
            }
        }

        public static string _hashCode(string value){

            // A null value maps to an empty string and never reaches the native hash.
            if(value == null){
                return "";
            }

            return _NativeExtension._hashCodeOfString(value);
        }

        public static bool _isInteger(double value)
        {
            // value % 1 is zero only for whole numbers. For example, 3.0 % 1 = 0 but 3.5 % 1 =
            // 0.5. NaN and the infinities give NaN here, so they return false.
            return value %1 == 0;
        }

        public static string _integerToString(int value)
        {
            return NumberExtension.toString((double)value);
        }

        public static bool _isNullOrEmptyString(string value)
        {
            return _NativeExtension._isNullOrEmptyString(value);
        }

        public static bool _isNullOrWhiteSpace(string value)
        {
            return _NativeExtension._isNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Returns the ticks from the native parser. It returns null when the input is null, when
        /// the parser returns null, or when the result is NaN.
        /// </summary>
        public static double? _parseDate(string value){
            if(value == null){
                return null;
            }

            double? ticks = _NativeExtension._parseDateByPlatform(value);
            if (ticks != null && !Functions.isNaN(ticks))
            {
                return ticks;
            }
            return null;
        }

        /// <summary>
        /// Two times Math.PI, one full turn in radians.
        /// </summary>
        public readonly static double _PI2 = Math.PI * 2;

        public static int _findIndex<T>(List<T> array, PredicateCallback<T> predicate)
        {
            return _NativeExtension._findIndex<T>(array, predicate);
        }

        public static T _find<T>(List<T> array, PredicateCallback<T> predicate)
        {
            return _NativeExtension._find<T>(array, predicate);
        }

        public static bool _anyObjectIsBoolean(Object value)
        {
            return _NativeExtension._anyObjectIsBoolean(value);
        }

        public static bool _anyObjectIsNumber(Object value)
        {
            return _NativeExtension._anyObjectIsNumber(value);
        }

        public static bool _anyObjectIsString(Object value)
        {
            return _NativeExtension._anyObjectIsString(value);
        }

        public static bool _anyObjectIsDate(Object value)
        {
            return _NativeExtension._anyObjectIsDate(value);
        }

        public static bool _anyObjectToBoolean(Object value)
        {
            // Null is reported as _argumentUndefined before the type test, so null never reaches
            // the native conversion. A non-boolean value throws _invalidArgument, which carries
            // the value.
            if (value == null)
            {
                throw new RuntimeError(ErrorCode._argumentUndefined, new object[] {});
            }

            if (!_anyObjectIsBoolean(value))
            {
                throw new RuntimeError(ErrorCode._invalidArgument, new object[] { value });
            }
            return _NativeExtension._anyObjectToBoolean(value);
        }

        public static double _anyObjectToNumber(Object value)
        {
            if (value == null)
            {
                throw new RuntimeError(ErrorCode._argumentUndefined, new object[] { });
            }

            // Same guard order as _anyObjectToBoolean, but a wrong type throws
            // _invalidArgumentToNumber.
            if (!_anyObjectIsNumber(value))
            {
                throw new RuntimeError(ErrorCode._invalidArgumentToNumber, new object[] { value });
            }
            return _NativeExtension._anyObjectToNumber(value);
        }

        public static string _anyObjectToString(Object value)
        {
            if (value == null)
            {
                throw new RuntimeError(ErrorCode._argumentUndefined, new object[] { });
            }

            if (!_anyObjectIsString(value))
            {
                throw new RuntimeError(ErrorCode._invalidArgumentToString, new object[] { value });
            }
            return _NativeExtension._anyObjectToString(value);
        }

        public static Date _anyObjectToDate(Object value)
        {
            if (value == null)
            {
                throw new RuntimeError(ErrorCode._argumentUndefined, new object[] { });
            }

            // A value that fails the date test throws _invalidArugmentToDate, which carries the
            // value.
            if (!_anyObjectIsDate(value))
            {
                throw new RuntimeError(ErrorCode._invalidArugmentToDate, new Object[] { value });
            }
            return _NativeExtension._anyObjectToDate(value);
        }

        public static string _toNonNullString(string value, string defaultValue)
        {
            if (value == null)
            {
                return defaultValue;
            }
            return value;
        }

        /// <summary>
        /// Only null falls back to defaultValue. A present false stays false.
        /// </summary>
        public static bool _toNonNullBoolean(bool? value, bool defaultValue)
        {
            if (value == null)
            {
                return defaultValue;
            }
            return _NativeExtension._toNonNullBoolean(value);
        }

        public static double _toNonNullNumber(double? value, double defaultValue)
        {
            if (value == null)
            {
                return defaultValue;
            }
            return _NativeExtension._toNonNullNumber(value);
        }

        public static double _toNonNullAndNoNaNNumber(double? value, double defaultValue)
        {
            // Unlike _toNonNullNumber, NaN also falls back here. For example, (NaN, 0) gives 0,
            // while _toNonNullNumber would pass NaN on to the native conversion.
            if(value == null || Functions.isNaN(value)){
                return defaultValue;
            }
            return _NativeExtension._toNonNullNumber(value);
        }

        public static bool _hasProperty(Object obj, string name, bool inherit)
        {
            return _NativeExtension._hasProperty(obj, name, inherit);
        }

        public static List<string> _getPropertyNames(Object obj, bool inherit)
        {
            return _NativeExtension._getPropertyNames(obj, inherit);
        }

        public static object _getPropertyValue(Object obj, string name)
        {
            return _NativeExtension._getPropertyValue(obj, name);
        }

        public static void _setPropertyValue(Object obj, string name, Object value)
        {
            _NativeExtension._setPropertyValue(obj, name, value);
        }

        public static string _format(string format, params object[] args)
        {
            return _NativeExtension._format(format, args);
        }

        public static double _radianToDegree(double value)
        {
            return value * 180 / Math.PI;
        }

        public static double _degreeToRadian(double value)
        {
            return value * Math.PI / 180;
        }

        /// <summary>
        /// With truncate, extra digits after the decimal point are cut from the number's string
        /// form. For example, 1.239 with precision 2 keeps the first index + 1 + 2 = 4 characters,
        /// "1.23", and parses to 1.23. Without truncate, toFixed rounds instead, which gives 1.24.
        /// A string with no '.' is parsed back unchanged.
        /// </summary>
        public static double _toFixed(double value, double precision, bool truncate)
        {
            if (truncate)
            {
                var value_str = NumberExtension.toString(value);
                var index = value_str.indexOf(".");
                if (index > -1)
                {
                    value_str = value_str.substr(0, index + 1 + precision);
                }
                value = Functions.parseFloat(value_str);
            }
            else
            {
                value = Functions.parseFloat(NumberExtension.toFixed(value, precision));
            }
            return value;
        }

        public static double _findMinValue(List<double> array)
        {
            // Starts at Double.MaxValue, so an empty list returns Double.MaxValue. NaN never
            // compares lower, so it is skipped. For example, [3, NaN, 1] gives 1.
            double minValue = Double.MaxValue;
            int i = 0;
            int length = array.Count;
            for (; i < length; i++)
            {
                if (array[i] < minValue)
                {
                    minValue = array[i];
                }
            }
            return minValue;
        }

        public static double _findMaxValue(List<double> array)
        {
            // Mirrors _findMinValue, so an empty list returns -Double.MaxValue. For example, [2,
            // 7, 5] gives 7.
            double maxValue = -Double.MaxValue;
            var i = 0;
            var length = array.Count;
            for (; i < length; i++)
            {
                if (array[i] > maxValue)
                {
                    maxValue = array[i];
                }
            }
            return maxValue;
        }

        /// <summary>
        /// The min check runs last, so when min is greater than max the result is min. For example,
        /// _clamp(5, 10, 0) first becomes 0 and then 10. A NaN value passes both checks unchanged.
        /// </summary>
        public static double _clamp(double value, double min, double max)
        {
            if (value > max)
            {
                value = max;
            }
            if (value < min)
            {
                value = min;
            }
            return value;
        }

        /// <summary>
        /// Writes value at index and grows the list when needed. A negative index throws
        /// _indexOutOfBound with the index.
        /// </summary>
        public static void _assignValueToArray<T>(List<T> array, double index, T value, T defaultValue)
        {
            var length = array.Count;
            if (index < 0)
            {
                throw new RuntimeError(ErrorCode._indexOutOfBound, new Object[] { index });
            }
            else if (index >= length)
            {
                // Pads the gap with defaultValue so the appended value lands at index. For
                // example, with length 2 and index 4, defaults are pushed at 2 and 3, and then
                // value is pushed at 4.
                for (var i = length; i < index; i++)
                {
                    array.push(defaultValue);
                }
                array.push(value);
            }
            else
            {
                array.set(index, value);
            }
        }

        public static Double? _parseStringToNumber(string str)
        {
            // Null or empty input returns null without reaching the pattern test.
            if (_isNullOrEmptyString(str))
            {
                return null;
            }

            // Text that does not match the pattern returns null instead of a parsed number.
            if (new RegExp(@"^[0-9\.\-\+]$", "").test(str))
            {
                return Functions.parseFloat(str);
            }

            return null;
        }
    }

}
