/*
 * Formats doubles as JavaScript-style strings with the invariant culture, so the decimal separator
 * is always a period.
 */
using System;
using System.Globalization;



namespace GrapeCity.DataVisualization.TypeScript
{
	public static class NumberExtension
	{

		public static string toFixed(this double num, double? digits = null)
		{
			if (digits == null)
			{
				digits = 0;
			}

			// Convert.ToInt32 rounds a fractional digit count to the nearest integer;
			// System.Math.Round rejects counts outside 0 to 15.
			int fractionDigits = Convert.ToInt32(digits);

			// Rounds half away from zero before formatting, so 0.125 with 2 digits gives "0.13".
			var t = System.Math.Round(num, fractionDigits, MidpointRounding.AwayFromZero);
			string format = "F" + fractionDigits.ToString();

			return t.ToString(format, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// 格式化为字符串，不考虑国际化问题
		/// </summary>
		/// <param name="num"></param>
		/// <returns></returns>
		public static string toString(this double num)
		{
			return num.ToString(CultureInfo.InvariantCulture);
		}

		public static string toString(this double? num)
		{
			if (num == null)
				throw new ArgumentNullException();

			return toString(num.Value);
		}

		public static string toString(this double num, int toBase = 10)
		{
			if (double.IsNaN(num))
			{
				return "NaN";
			}

			if (toBase == 10)
				return toString(num);
			// Other bases truncate to long first, so 10.7 in base 2 gives "1010"; Convert accepts
			// only bases 2, 8, 10 and 16.
			return System.Convert.ToString((long)num, toBase);
		}
	}
}
