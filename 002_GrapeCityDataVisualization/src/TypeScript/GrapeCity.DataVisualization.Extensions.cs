// ReSharper disable All
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GrapeCity.DataVisualization.TypeScript
{

    /// <summary>
    /// Static helpers with lowercase names that forward to System.Math, plus constants computed
    /// once at type initialization. The overloads taking double? replace a null argument with 0
    /// before calling System.Math, so no null ever reaches it. The int overloads pass their
    /// argument straight through, widened to double where needed. The max and min overloads scan
    /// their values with infinity as the starting bound and return NaN as soon as a NaN is seen.
    /// The only shared state is one Random instance that backs random().
    /// </summary>
    public static class Math
    {
        /// <summary>
        /// Created once when the type initializes, so every call to random() draws the next value
        /// from this one sequence.
        /// </summary>
        private static readonly Random generator = new Random();

        public static readonly double E = System.Math.E;

        public static readonly double PI = System.Math.PI;

        /// <summary>
        /// Natural log of 2, about 0.6931.
        /// </summary>
        public static readonly double LN2 = System.Math.Log(2);

        public static readonly double LN10 = System.Math.Log(10);

        /// <summary>
        /// The reciprocal of ln 2 equals log base 2 of e, about 1.4427.
        /// </summary>
        public static readonly double LOG2E = 1 / System.Math.Log(2);

        /// <summary>
        /// Log base 10 of e, about 0.4343.
        /// </summary>
        public static readonly double LOG10E = System.Math.Log10(System.Math.E);

        /// <summary>
        /// Square root of one half, about 0.7071, which equals 1 / SQRT2.
        /// </summary>
        public static readonly double SQRT1_2 = System.Math.Sqrt(0.5);

        public static readonly double SQRT2 = System.Math.Sqrt(2);

        public static double abs(int v)
        {
            return System.Math.Abs(v);
        }
        
        public static double abs(double? v)
        {
            // A null argument is treated as 0, so abs(null) returns 0.
            if (v == null) v = 0;
            return System.Math.Abs(v.Value);
        }

        public static double acos(int v)
        {
            return System.Math.Acos(v);
        }
        
        public static double acos(double? v)
        {
            // With null mapped to 0, acos(null) returns acos(0), which is π/2, about 1.5708.
            if (v == null) v = 0;
            return System.Math.Acos(v.Value);
        }

        public static double acosh(int v)
        {
            return System.Math.Acosh(v);
        }
        
        public static double acosh(double? v)
        {
            // Null becomes 0, which lies below the acosh domain of 1 and above, so acosh(null)
            // yields NaN.
            if (v == null) v = 0;
            return System.Math.Acosh(v.Value);
        }

        public static double asin(int v)
        {
            return System.Math.Asin(v);
        }
        
        public static double asin(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Asin(v.Value);
        }

        public static double asinh(int v)
        {
            return System.Math.Asinh(v);
        }
        
        public static double asinh(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Asinh(v.Value);
        }

        public static double atan(int v)
        {
            return System.Math.Atan(v);
        }
        
        public static double atan(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Atan(v.Value);
        }

        public static double atanh(int v)
        {
            return System.Math.Atanh(v);
        }
        
        public static double atanh(double? v)
        {
            // Null becomes 0 and atanh(0) is 0; inputs outside -1 to 1 give NaN, and exactly ±1
            // give infinity.
            if (v == null) v = 0;
            return System.Math.Atanh(v.Value);
        }

        public static double atan2(double? y, double? x)
        {
            if (y == null)
            {
                y = 0;
            }

            if (x == null)
            {
                x = 0;
            }

            // Both nulls map to 0, and Atan2(0, 0) returns 0 rather than failing.
            return System.Math.Atan2(y.Value, x.Value);
        }

        public static double ceil(double? v)
        {
            if (v == null) v = 0;
            // Ceiling rounds toward positive infinity, so -1.5 gives -1 and 1.2 gives 2.
            return System.Math.Ceiling(v.Value);
        }
        
        public static int ceil(int v)
        {
            // An int is already whole, so it is returned unchanged with no conversion to double.
            return v;
        }

        public static double cos(int v)
        {
            return System.Math.Cos(v);
        }

        public static double cos(double v)
        {
            return System.Math.Cos(v);
        }
        
        public static double cos(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Cos(v.Value);
        }

        public static double cosh(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Cosh(v.Value);
        }

        public static double exp(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Exp(v.Value);
        }

        public static double floor(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Floor(v.Value);
        }
        
        public static int floor(int v)
        {
            return v;
        }

        public static double log(double? v)
        {
            // Null becomes 0, so log(null) is negative infinity; negative inputs give NaN.
            if (v == null) v = 0;
            return System.Math.Log(v.Value);
        }

        public static double log10(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Log10(v.Value);
        }

        /// <summary>
        /// Null entries count as 0, so max(-5, null) is 0 and max(3, null, -2) is 3. The first NaN
        /// ends the scan and returns NaN, and an empty argument list returns negative infinity.
        /// </summary>
        public static double max(params double?[] values)
        {
            var max = double.NegativeInfinity;
            foreach (var v in values)
            {
                var num = v == null ? 0 : v.Value;
                if (double.IsNaN(num))
                {
                    return double.NaN;
                }
                max = num > max ? num : max;
            }

            return max;
        }

        /// <summary>
        /// Same scan as the nullable overload without the null mapping; max(1.5, 4, 2) compares
        /// against the running value and returns 4.
        /// </summary>
        public static double max(params double[] values)
        {
            var max = double.NegativeInfinity;
            foreach (var num in values)
            {
                if (double.IsNaN(num))
                {
                    return double.NaN;
                }
                max = num > max ? num : max;
            }

            return max;
        }

        /// <summary>
        /// List version of the same scan; an empty list returns negative infinity.
        /// </summary>
        public static double max(List<double> values)
        {
            var max = double.NegativeInfinity;
            foreach (var num in values)
            {
                if (double.IsNaN(num))
                {
                    return double.NaN;
                }
                max = num > max ? num : max;
            }

            return max;
        }

        internal static double max(double a, double b)
        {
            return System.Math.Max(a, b);
        }

        internal static double max(double a, double b, double c, double d)
        {
            // Reduces pairwise; System.Math.Max returns NaN when either argument is NaN, so a NaN
            // in any position reaches the result.
            var v1 = System.Math.Max(a, b);
            var v2 = System.Math.Max(c, d);
            return System.Math.Max(v1, v2);
        }

        /// <summary>
        /// Mirror of max: nulls count as 0, so min(4, null) is 0. The first NaN returns NaN, and no
        /// arguments returns positive infinity.
        /// </summary>
        public static double min(params double?[] values)
        {
            var min = double.PositiveInfinity;
            foreach (var v in values)
            {
                var num = v == null ? 0 : v.Value;
                if (double.IsNaN(num))
                {
                    return double.NaN;
                }
                min = num < min ? num : min;
            }

            return min;
        }
        
        /// <summary>
        /// Same scan without the null mapping; min(3, -1, 2) returns -1.
        /// </summary>
        public static double min(params double[] values)
        {
            var min = double.PositiveInfinity;
            foreach (var num in values)
            {
                if (double.IsNaN(num))
                {
                    return double.NaN;
                }
                min = num < min ? num : min;
            }

            return min;
        }
        
        public static double min(List<double> values)
        {
            var min = double.PositiveInfinity;
            foreach (var num in values)
            {
                if (double.IsNaN(num))
                {
                    return double.NaN;
                }
                min = num < min ? num : min;
            }

            return min;
        }

        internal static double min(int a, int b)
        {
            // Compares as ints, then widens the smaller value to double for the return.
            return System.Math.Min(a, b);
        }

        internal static double min(double a, double b)
        {
            return System.Math.Min(a, b);
        }

        internal static double min(double a, double b, double c, double d)
        {
            // Pairwise reduction like the four-argument max; a NaN anywhere propagates through
            // System.Math.Min.
            var v1 = System.Math.Min(a, b);
            var v2 = System.Math.Min(c, d);
            return System.Math.Min(v1, v2);
        }

        public static double pow(double? x, double? y)
        {
            if (x == null)
            {
                x = 0;
            }

            if (y == null)
            {
                y = 0;
            }

            // Both nulls map to 0, and Pow(0, 0) is 1, so pow(null, null) returns 1.
            return System.Math.Pow(x.Value, y.Value);
        }

        public static double random()
        {
            // NextDouble returns a value that can equal 0 but is always below 1.
            return generator.NextDouble();
        }

        public static double round(double? v)
        {
            if (v == null) v = 0;
            // AwayFromZero sends 2.5 to 3 and -2.5 to -3; the default midpoint mode would round
            // 2.5 to 2.
            return System.Math.Round(v.Value, MidpointRounding.AwayFromZero);
        }

        public static double sign(double? v)
        {
            // System.Math.Sign returns -1, 0 or 1 as an int, widened here to double, and throws
            // ArithmeticException for NaN input.
            if (v == null) v = 0;
            return System.Math.Sign(v.Value);
        }

        public static double sin(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Sin(v.Value);
        }

        public static double sinh(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Sinh(v.Value);
        }

        public static double sqrt(int v)
        {
            // The int is widened to double; a negative value gives NaN.
            return System.Math.Sqrt(v);
        }
        
        public static double sqrt(double? v)
        {
            if (v == null) v = 0;
            // Null becomes 0 and returns 0; negative inputs give NaN.
            return System.Math.Sqrt(v.Value);
        }

        public static double tan(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Tan(v.Value);
        }

        public static double tanh(double? v)
        {
            if (v == null) v = 0;
            return System.Math.Tanh(v.Value);
        }

        public static double trunc(double? v)
        {
            if (v == null) v = 0;
            // Truncate drops the fraction toward zero, so -2.7 gives -2 while floor would give -3.
            return System.Math.Truncate(v.Value);
        }
    }
}
