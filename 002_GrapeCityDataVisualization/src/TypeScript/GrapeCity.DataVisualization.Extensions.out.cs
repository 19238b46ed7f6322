// Copies kept out of the build, moved unchanged from GrapeCity.DataVisualization.Extensions.cs: the built copies stand in other files.
// ReSharper disable All
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GrapeCity.DataVisualization.TypeScript
{
    /// <summary>
    /// Number helpers with the names and loose typing rules of the script runtime. They cover NaN
    /// checks, parsing, conversion to a number, and type names.
    /// </summary>
    public static class Functions
    {
        public const double NaN = Double.NaN;

        public const double Infinity = Double.PositiveInfinity;

        public static bool isNaN(double num)
        {
            return double.IsNaN(num);
        }
        
        /// <summary>
        /// A missing value is reported as not NaN.
        /// </summary>
        public static bool isNaN(double? num)
        {
            if (num == null)
            {
                return false;
            }
            
            return double.IsNaN(num.Value);
        }
        
        public static bool isNaN(Options.DataValueType num)
        {
            if (num is null) return false;
            if (num.Type == "number") return true;
            return double.IsNaN((double)num);
        }
        
        /// <summary>
        /// Dispatches on the runtime type. Only wrapped data values and boxed doubles are examined.
        /// Any other type gives false, including a boxed float holding NaN, because it fails the
        /// double check.
        /// </summary>
        public static bool isNaN(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            if (obj is Options.DataValueType xv)
            {
                return isNaN(xv);
            }
            
            if (obj is double vd)
            {
                return double.IsNaN(vd);
            }
            
            return false;
        }

        public static bool isFinite(double num)
        {
            return Number.isFinite(num);
        }

        public static double parseInt(string value, int fromBase = 10)
        {
            return Number.parseInt(value, fromBase);
        }

        public static double parseFloat(double value)
        {
            return value;
        }

        /// <summary>
        /// Trailing characters after the last digit are cut off before parsing. "12px" is cut at
        /// index 1 to "12" and gives 12. Only the end is trimmed, so "px12" stays as it is, fails
        /// to parse, and gives NaN.
        /// </summary>
        public static double parseFloat(string value)
        {
            if (!string.IsNullOrEmpty(value) && !char.IsDigit(value[value.Length - 1]))
            {
                for (var i = value.Length - 1 ;i >= 0 ;i --)
                {
                    if (char.IsDigit(value[i]))
                    {
                        value = value.Substring(0, i + 1);
                        break;
                    }
                }
            }
            if (TryParse(value, out var v1))
            {
                return v1;
            }
            
            return NaN;
        }

        /// <summary>
        /// Tries invariant-culture float syntax first, then the current culture. "1.5" therefore
        /// reads as 1.5 even where the current culture uses a comma. num is 0 whenever both
        /// attempts fail.
        /// </summary>
        public static bool TryParse(string value, out double num)
        {
            num = 0;
            if (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v1))
            {
                num = v1;
                return true;
            }
            
            if (double.TryParse(value, out var v2))
            {
                num = v2;
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// null becomes 0. A wrapped data value is unwrapped and converted by its inner value. A
        /// date gives its valueOf.
        /// </summary>
        public static double ToNumber(object obj)
        {
            if (obj == null)
            {
                return 0;
            }

            if (obj is Options.DataValueType wrapper)
            {
                obj = wrapper.Value;
            }

            if (obj is Date date)
            {
                return date.valueOf();
            }

            if (obj is string str)
            {
                if (string.IsNullOrEmpty(str))
                {
                    return 0;
                }

                // Number.parseFloat is used, not Functions.parseFloat, so no trailing characters
                // are trimmed: "12px" gives NaN here.
                return Number.parseFloat(str);
            }

            try
            {
                return Convert.ToDouble(obj);
            }
            catch
            {
                return NaN;
            }
        }

        public static string TypeOf(Options.DataValueType obj)
        {
            return obj?.Type ?? "undefined";
        }
        
        public static string TypeOf(double? obj)
        {
            return obj == null ? "undefined" : "number";
        }

        public static string TypeOf(double obj)
        {
            return "number";
        }
        
        /// <summary>
        /// The checks run in order, and the first one that holds gives the name. A data value with
        /// no type, and any object that matches none of the checks, both give "undefined".
        /// </summary>
        public static string TypeOf(object obj)
        {
            if (obj == null) return "undefined";
            if (obj is Options.DataValueType dataValue)
            {
                return dataValue.Type ?? "undefined";
            }
            if (ObjectUtil.c(obj))
            {
                return "string";
            }
            if (ObjectUtil.b(obj))
            {
                return "boolean";
            }
            if (ObjectUtil.d(obj))
            {
                return "date";
            }

            return "undefined";
        }
    }
}

namespace GrapeCity.DataVisualization.TypeScript
{

    /// <summary>
    /// Constants and parsing helpers under the names of the script runtime's Number object.
    /// </summary>
    public sealed class Number
    {
        public const double NaN = double.NaN;
        
        public const double NEGATIVE_INFINITY = double.NegativeInfinity;
        
        public const double POSITIVE_INFINITY = double.PositiveInfinity;

        public const double MIN_VALUE = 5e-324;
        /// <summary>
        /// The same value as double.MaxValue. MIN_VALUE above is the smallest positive double, not
        /// the most negative.
        /// </summary>
        public const double MAX_VALUE = 1.7976931348623157e+308;

        public static bool isNaN(double num)
        {
            return double.IsNaN(num);
        }

        public static bool isFinite(double num)
        {
            return !double.IsNaN(num) && num != NEGATIVE_INFINITY && num != POSITIVE_INFINITY;
        }

        public static double parseInt(string value, int fromBase = 10)
        {
            try
            {
                if (fromBase == 16)
                {
                    var m = value.match("^(0x)?([0-9a-fA-F]+)$");
                    if (m is not null) return int.Parse(m[1]);
                    else return NaN;
                }
                else 
                    return Convert.ToInt32(value, fromBase);
            }
            catch
            {
                return NaN;
            }
        }

        public static double parseFloat(string value)
        {
            if (Functions.TryParse(value, out var v1))
            {
                return v1;
            }
            return NaN;
        }
    }
}

namespace GrapeCity.DataVisualization.TypeScript
{
    
    /// <summary>
    /// Number formatting under the names of the script runtime. Output always uses the invariant
    /// culture.
    /// </summary>
    public static class NumberExtension
    {
        /// <summary>
        /// A null digits count means 0. Rounding is away from zero before formatting, so
        /// 2.5.toFixed() gives "3" and 1.005 with 2 digits gives whatever the binary value rounds
        /// to. Math.Round throws for a digits count outside 0 to 15.
        /// </summary>
        public static string toFixed(this double num, double? digits = null)
        {
            if (digits == null)
            {
                digits = 0;
            }

            var d = Convert.ToInt32(digits);
            var format = "F" + d;
            var num2 = System.Math.Round(num, d, MidpointRounding.AwayFromZero);
            return num2.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string toString(this double num)
        {
            return num.ToString(CultureInfo.InvariantCulture);
        }

        
        /// <summary>
        /// Unlike the double overload, a null value is not turned into text; it throws
        /// ArgumentNullException.
        /// </summary>
        public static string toString(this double? num)
        {
            if (num == null)
            {
                throw new ArgumentNullException();
            }
        
            return num.Value.toString();
        }

        /// <summary>
        /// In base 10 the value is formatted as it is. Other bases first truncate to a whole long,
        /// so 10.9 in base 2 gives "1010". Convert.ToString takes only bases 2, 8, 10 and 16; any
        /// other base throws.
        /// </summary>
        public static string toString(this double num, int toBase = 10)
        {
            if (double.IsNaN(num))
            {
                return "NaN";
            }
        
            return toBase switch
            {
                10 => num.toString(),
                _ => Convert.ToString((long) num, toBase)
            };
        }
    }
}
