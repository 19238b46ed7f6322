/*
 * Reproduces the JavaScript Math object as static methods over .NET math. Most methods take a
 * nullable double and treat null as 0 before calling System.Math, and int overloads either pass
 * straight through or widen into the nullable versions. The hyperbolic inverses are built from
 * logarithm formulas. The variadic and list forms of max and min scan their inputs and return NaN
 * as soon as one appears. A single Random instance created in the static constructor serves every
 * call to random.
 */
using System;
using System.Collections.Generic;
using System.Linq;



namespace GrapeCity.DataVisualization.TypeScript
{
	// https://www.w3schools.com/js/js_math.asp
	// https://javascript-reference.info/javascript-math-reference.htm
	public static class Math
	{
		/// <summary>
		/// Created once so repeated random calls draw from one sequence instead of new, possibly
		/// identically seeded generators.
		/// </summary>
		private static readonly Random randomGenerator;

		static Math()
		{
			randomGenerator = new Random();
		}

		#region fields
		public static readonly double E = System.Math.E;
		public static readonly double PI = System.Math.PI;
		public static readonly double LN2 = System.Math.Log(2.0);
		public static readonly double LN10 = System.Math.Log(10.0);
		public static readonly double LOG2E = 1.4426950408889634d;
		public static readonly double LOG10E = 0.4342944819032518d;
		public static readonly double SQRT1_2 = System.Math.Sqrt(2) / 2;
		public static readonly double SQRT2 = System.Math.Sqrt(2);
		#endregion

		public static double abs(int v)
		{
			return System.Math.Abs(v);
		}

		public static double abs(double? v)
		{
			// Null is read as 0, so abs(null) returns 0; the same substitution opens every
			// nullable method below.
			if (v == null)
				v = 0;

			return System.Math.Abs(v.Value);
		}

		public static double acos(int v)
		{
			return System.Math.Acos(v);
		}

		public static double acos(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Acos(v.Value);
		}

		public static double acosh(int v)
		{
			return acosh((double?)v);
		}

		public static double acosh(double? v)
		{
			if (v == null)
				v = 0;

			// Uses ln(v + sqrt(v² - 1)): acosh(1) = ln(1 + 0) = 0, and any v below 1, including a
			// null read as 0, takes the square root of a negative and yields NaN.
			return System.Math.Log(v.Value + System.Math.Sqrt(v.Value * v.Value - 1));
		}

		public static double asin(int v)
		{
			return System.Math.Asin(v);
		}

		public static double asin(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Asin(v.Value);
		}


		public static double asinh(int v)
		{
			return asinh((double?)v);
		}

		public static double asinh(double? v)
		{
			if (v == null)
				v = 0;

			// Uses ln(v + sqrt(v² + 1)), defined for every finite v; asinh(0) = ln(1) = 0.
			return System.Math.Log(v.Value + System.Math.Sqrt(v.Value * v.Value + 1));
		}


		public static double atan(int v)
		{
			return System.Math.Atan(v);
		}

		public static double atan(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Atan(v.Value);
		}

		public static double atanh(int v)
		{
			return atanh((double?)v);
		}

		public static double atanh(double? v)
		{
			if (v == null)
				v = 0;

			// Uses ½·ln((1 + v) / (1 - v)): atanh(0.5) = ½·ln 3 ≈ 0.549, v = 1 divides by zero and
			// yields Infinity, and |v| > 1 makes the ratio negative, which gives NaN.
			return 0.5 * System.Math.Log((1 + v.Value) / (1 - v.Value));
		}

		public static double atan2(double? y,double? x) 
		{
			if (y == null)
				y = 0;

			if (x == null)
				x = 0;

			return System.Math.Atan2(y.Value, x.Value);
		}

		public static double ceil(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Ceiling(v.Value);
		}

		public static int ceil(int v)
		{
			// An int is already whole, so it is returned unchanged; floor(int) does the same.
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
			if (v == null)
				v = 0;

			return System.Math.Cos(v.Value);
		}

		public static double cosh(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Cosh(v.Value);
		}

		public static double exp(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Exp(v.Value);
		}

		public static double floor(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Floor(v.Value);
		}

		public static int floor(int v)
		{
			return v;
		}

		public static double log(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Log(v.Value);
		}

		public static double log10(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Log10(v.Value);
		}


		/// <summary>
		/// Null entries count as 0, so max(null, -3) is 0; a NaN stops the scan at once, and an
		/// empty argument list returns Double.MinValue because nothing replaces the seed.
		/// </summary>
		public static double max(params double?[] values) 
		{
			double max = Double.MinValue;
			foreach (var v in values)
			{
				var num = v.HasValue ? v.Value : 0;
				if (double.IsNaN(num))
				{
					return double.NaN;
				}
				max = num > max ? num : max;
			}

			return max;
		}

		/// <summary>
		/// Same scan without the null substitution; max(2, NaN, 5) returns NaN at the second entry.
		/// </summary>
		public static double max(params double[] values)
		{
			double max = Double.MinValue;
			foreach (var v in values)
			{
				var num = v;
				if (double.IsNaN(num))
				{
					return double.NaN;
				}
				max = num > max ? num : max;
			}

			return max;
		}


		public static double max(List<double> values)
		{
			double max = Double.MinValue;
			foreach (var v in values)
			{
				var num = v;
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
			// System.Math.Max also propagates NaN, so these internal forms agree with the scanning
			// versions on NaN.
			return System.Math.Max(a,b);

		}
		internal static double max(double a, double b,double c,double d)
		{
			var ab = System.Math.Max(a, b);
			var cd = System.Math.Max(c, d);

			return System.Math.Max(ab, cd);
		}

		/// <summary>
		/// 求极小值
		/// </summary>
		/// <param name="values"></param>
		/// <returns></returns>
		public static double min(params double?[] values)
		{
			// Mirrors max: null counts as 0, NaN ends the scan, and an empty list returns
			// Double.MaxValue.
			double min = Double.MaxValue;
			foreach (var v in values)
			{
				var num = v.HasValue ? v.Value : 0;
				if (double.IsNaN(num))
				{
					return double.NaN;
				}
				
				min = num < min ? num : min;
			}

			return min;
		}


		public static double min(params double[] values)
		{
			double min = Double.MaxValue;
			foreach (var v in values)
			{
				var num = v;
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
			double min = Double.MaxValue;
			foreach (var v in values)
			{
				var num = v;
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
			// The int result is widened to double on return.
			return System.Math.Min(a, b);
		}
		internal static double min(double a, double b)
		{
			return System.Math.Min(a, b);
		}
		internal static double min(double a, double b, double c, double d)
		{
			var ab = System.Math.Min(a, b);
			var cd = System.Math.Min(c, d);

			return System.Math.Min(ab, cd);
		}


		public static double pow(double? x, double? y)
		{
			if (x == null)
				x = 0;

			if (y == null)
				y = 0;

			// Nulls become 0, so pow(null, null) is 0 to the power 0, which is 1.
			return System.Math.Pow(x.Value, y.Value);
		}

		public static double random()
		{
			return randomGenerator.NextDouble();
		}

		public static double round(double? v)
		{
			if (v == null)
				v = 0;

			// Halves round away from zero, so 2.5 gives 3 and -2.5 gives -3.
			return System.Math.Round(v.Value, MidpointRounding.AwayFromZero);
		}

		public static double sign(double? v)
		{
			if (v == null)
				v = 0;

			// Returns -1, 0 or 1; System.Math.Sign throws ArithmeticException for NaN rather than
			// returning a value.
			return System.Math.Sign(v.Value);
		}

		public static double sin(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Sin(v.Value);
		}

		public static double sinh(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Sinh(v.Value);
		}

		public static double sqrt(int v)
		{
			return System.Math.Sqrt(v);
		}

		public static double sqrt(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Sqrt(v.Value);
		}

		public static double tan(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Tan(v.Value);
		}

		public static double tanh(double? v)
		{
			if (v == null)
				v = 0;

			return System.Math.Tanh(v.Value);
		}

		public static double trunc(double? v)
		{
			if (v == null)
				v = 0;

			// Drops the fraction toward zero: -2.7 gives -2.
			return System.Math.Truncate(v.Value);
		}
	}
}
