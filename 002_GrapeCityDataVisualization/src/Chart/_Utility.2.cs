/*
 * Converts between the chart's DataValueType wrapper and plain .NET values, and sorts wrapped
 * values into boolean, number, string or date kinds using a JavaScript-style type test. The
 * internal Utility class holds the actual checks and conversions, and _DataValueTypeUtility mostly
 * forwards to it. The forwarding class adds null guards and OrNull variants that return null
 * instead of throwing when the kind does not match. Strict conversions throw a RuntimeError with
 * com_invalidDataValueType on a kind mismatch. _compare builds on these checks to order values for
 * sorting, placing nulls first, then NaN, then ordinary values.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

internal class Utility {
    /// <summary>
    /// Order matters here. An existing DataValueType is returned unchanged, so it is never wrapped
    /// twice. The kind checks run before the char case, which stores a char as a one-character
    /// string. Any other object yields null rather than an exception.
    /// </summary>
    public static DataValueType ToDataValueTypeOrNull(object value) {
        if (value == null) return null;
        if (value is DataValueType dataValue) return dataValue;
        var type = Functions.TypeOf(value);
        if (type == "boolean") return new DataValueType(value, null);
        if (type == "number") return new DataValueType(value, null);
        if (type == "string") return new DataValueType(value, null);
        if (_Utility._anyObjectIsDate(value)) return new DataValueType(value, null);
        if (value is char) return new DataValueType(((char)value).ToString(), null);
        return null;
    }

    public static object ToAnyObject(DataValueType value) {
        if (value == null) return null;
        return value.Value;
    }

    /// <summary>
    /// Builds a new dictionary with the same keys and unwraps each value, so a null entry stays
    /// null; the input dictionary is not modified.
    /// </summary>
    public static Dictionary<string, object> ToObjectItem(Dictionary<string, DataValueType> item) {
        var ret = new Dictionary<string, object>();
        foreach (var pair in item) {
            ret[pair.Key] = ToAnyObject(pair.Value);
        }
        return ret;
    }

    public static bool IsBool(DataValueType value) {
        return Functions.TypeOf(value) == "boolean";
    }

    public static bool IsDate(DataValueType value) {
        if (value == null) return false;
        return value.Value is Date;
    }

    public static bool IsNumber(DataValueType value) {
        return Functions.TypeOf(value) == "number";
    }

    public static bool IsString(DataValueType value) {
        return Functions.TypeOf(value) == "string";
    }

    public static DataValueType FromBool(bool value) {
        return new DataValueType(value, null);
    }

    /// <summary>
    /// Applies JavaScript-like truthiness. Null is false, and a number is true unless it is 0 or
    /// NaN. Any date is true, a string is true unless empty, and a boolean gives its own value. For
    /// example 0 gives false, 2.5 gives true and "" gives false. A value of none of these kinds
    /// throws.
    /// </summary>
    public static bool ToBool(DataValueType value) {
        if (value == null) return false;
        if (IsNumber(value)) {
            var number = value.valueOf();
            // NaN does not equal 0, so it reaches this line, and the isNaN test turns it into
            // false.
            if (number != 0) return !Functions.isNaN(number);
            return false;
        }
        if (IsDate(value)) return true;
        if (IsString(value)) return value.toString() != "";
        if (IsBool(value)) return (bool)value.Value;
        throw new RuntimeError(ErrorCode.com_invalidDataValueType, new object[] { value });
    }

    public static DataValueType FromDate(Date value) {
        return new DataValueType(value, null);
    }

    /// <summary>
    /// Expects a non-null value. Like ToNumber and ToStringValue, it casts through DataValueType's
    /// conversion operator only after the kind has been checked.
    /// </summary>
    public static Date ToDate(DataValueType value) {
        if (value.Value is Date) return (Date)value;
        throw new RuntimeError(ErrorCode.com_invalidDataValueType, new object[] { value });
    }

    public static DataValueType FromNumber(double value) {
        return new DataValueType(value, null);
    }

    public static double ToNumber(DataValueType value) {
        if (Functions.TypeOf(value) == "number") return (double)value;
        throw new RuntimeError(ErrorCode.com_invalidDataValueType, new object[] { value });
    }

    public static DataValueType FromString(string value) {
        return new DataValueType(value, null);
    }

    public static string ToStringValue(DataValueType value) {
        if (Functions.TypeOf(value) == "string") return (string)value;
        throw new RuntimeError(ErrorCode.com_invalidDataValueType, new object[] { value });
    }

    public static bool EqualsWith(DataValueType a, DataValueType b) {
        return DataValueType.Equals(a, b);
    }
}

namespace GrapeCity.DataVisualization.Chart {

    public class _DataValueTypeUtility {
        //###################################################################################################
        //#	
        //#	.NET ----------------=== toString ===--------------- JavaScript
        //#	  ( for debug )
        //#
        //###################################################################################################
        public static string _toSystemString(DataValueType value) {
            // Used for debug text only. Null and booleans get a labelled form, dates and numbers
            // use their own toString, strings come back bare, and any other kind yields an empty
            // string.
            if (value == null) return "DataValueType(null)";
            if (_isBoolean(value)) { return _toBool(value) ? "DataValueType(true)" : "DataValueType(fasle)"; }
            if (_isDate(value)) return _toDate(value).toString();
            if (_isNumber(value)) return _toNumber(value).toString();
            if (_isString(value)) return _toString(value);
            return "";
        }
        //基本的な型チェック
        public static bool _isBoolean(DataValueType value) {
            // The null guard lets callers test a kind without checking for null first, and the
            // OrNull methods below rely on this.
            return value == null ? false : Utility.IsBool(value);
        }
        public static bool _isDate(DataValueType value) {
            return value == null ? false : Utility.IsDate(value);
        }

        public static bool _isNumber(DataValueType value) {
            return value == null ? false : Utility.IsNumber(value);
        }

        public static bool _isString(DataValueType value) {
            return value == null ? false : Utility.IsString(value);
        }

        //
        //value : Boolean | null
        public static DataValueType _fromBoolOrNull(bool? value) {
            return value.HasValue ? Utility.FromBool(value.Value) : null;
        }

        //
        //value : DataValueType
        public static bool _toBool(DataValueType value) {
            return Utility.ToBool(value);
        }

        //
        //value : DataValueType | null
        public static bool? _toBoolOrNull(DataValueType value) {
            // Only a wrapped boolean is converted. A number or string yields null here instead of
            // its truthiness, unlike _toBool.
            return value == null ? null :
 (_isBoolean(value) ? (bool?)_toBool(value) : null);
        }

        //
        //value : Date | null
        public static DataValueType _fromDateOrNull(Date value) {
            return value == null ? null : Utility.FromDate(value);
        }

        //
        //value : DataValueType
        public static Date _toDate(DataValueType value) {
            return Utility.ToDate(value);
        }

        //
        //value : DataValueType | null
        public static Date _toDateOrNull(DataValueType value) {
            // Checking the kind first means a mismatched value returns null, where _toDate would
            // throw.
            return value == null ? null :
 (_isDate(value) ? _toDate(value) : null);
        }

        //
        //value : number | null
        public static DataValueType _fromNumberOrNull(double? value) {
            return value.HasValue ? Utility.FromNumber(value.Value) : null;
        }

        //
        //value : DataValueType
        public static double _toNumber(DataValueType value) {
            return Utility.ToNumber(value);
        }

        //
        //value : DataValueType | null
        public static double? _toNumberOrNull(DataValueType value) {
            // Follows the same pattern as the date variant: null or a non-number gives null, so
            // the strict conversion runs only when it cannot throw.
            return value == null ? null :
 (_isNumber(value) ? (double?)_toNumber(value) : null);
        }

        //
        //value : string | null
        public static DataValueType _fromStringOrNull(string value) {
            return value == null ? null : Utility.FromString(value);
        }

        //
        //value : DataValueType
        public static string _toString(DataValueType value) {
            return Utility.ToStringValue(value);
        }

        //
        //value : DataValueType | null
        public static string _toStringOrNull(DataValueType value) {
            return value == null ? null :
 (_isString(value) ? _toString(value) : null);
        }

        //
        //value : DataValueType
        public static bool _isNaN(DataValueType value) {
            // Is true only for a number that is NaN. For a string, !_isNumber is true, so the
            // result is false. For 5, isNaN is false, so the negation is true and the result is
            // false. For NaN both tests are false, so the result is true.
            return !_isNumber(value) || !Functions.isNaN(_toNumber(value)) ? false : true;
        }

        //
        //a : DataValueType
        //b : DataValueType
        public static bool _equalsWith(DataValueType a, DataValueType b) {
            return DataValueType.Equals(a, b);
        }

        #region json2csデザイナで生成

        /// <summary>
        /// DataValueType?に変換する
        /// </summary>
        /// <param name="value">変換対象の値</param>
        /// <returns></returns>
        public static DataValueType _toDataValueTypeOrNull(Object value) {
            // Forwards to Utility, so an unsupported object gives null rather than an error.
            return Utility.ToDataValueTypeOrNull(value);
        }

        /// <summary>
        /// objectに変換する
        /// </summary>
        /// <param name="value">変換対象の値</param>
        public static Object _toAnyObject(DataValueType value) {
            return Utility.ToAnyObject(value);
        }

        /// <summary>
        /// Dictionary<string,object>に変換する
        /// </summary>
        /// <param name="item">変換対象の値</param>
        /// <returns></returns>
        public static Dictionary<string, Object> _toObjectItem(Dictionary<string, DataValueType> item) {
            return Utility.ToObjectItem(item);
        }
        #endregion

        #region CollectionUtilityで移行
        //Singleとして実装していた関数群をここに移行する。

        public static double _compare(DataValueType a, DataValueType b) {

            //not a value first
            if (a == null && b == null) return 0;
            // A null sorts before every non-null value. The sign follows the usual comparer
            // convention, where a negative result places a first.
            if (a == null) return -1;
            if (b == null) return 1;

            //not a number second
            //NaN value
            if (_isNaN(a) && _isNaN(b)) return 0;
            // NaN numbers come next, ahead of all other non-null values including ordinary
            // numbers, because subtracting with NaN would not give a usable order.
            if (_isNaN(a)) return -1;
            if (_isNaN(b)) return 1;

            //number
            if (Utility.IsNumber(a) && Utility.IsNumber(b))
                return (double)a - (double)b;

            // Numbers have just been compared by their difference, so 3 against 5 gives -2, and
            // only the sign matters. Strings use localeCompare.
            if (Utility.IsString(a) && Utility.IsString(b))
                return ((string)a).localeCompare((string)b);

            // Booleans order false before true. With a true and b false the result is 1, and equal
            // values give 0.
            if (Utility.IsBool(a) && Utility.IsBool(b))
                return a == b ? 0 : a == (DataValueType)true ? 1 : -1;

            // Dates compare by the difference of their valueOf results, so an earlier date sorts
            // first.
            if (Utility.IsDate(a) && Utility.IsDate(b))
                return Utility.ToDate(a).valueOf() - Utility.ToDate(b).valueOf();

            // Any mixed pairing, such as a number against a string, returns -1 whichever argument
            // comes first.
            return -1;
        }

        #endregion
    }
}
