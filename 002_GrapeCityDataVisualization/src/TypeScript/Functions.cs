/*
 * Reproduces JavaScript global functions over .NET values: NaN and finite checks, numeric parsing,
 * coercion to a number and typeof names. Both parseFloat paths end in TryParse, which tries the
 * invariant culture first and then the current culture. ToNumber unwraps DataValueType wrappers
 * and dates before it converts. The isNaN and TypeOf overloads are chosen by static type, and the
 * object overloads hand DataValueType values to their dedicated overloads.
 */
using System;
using System.Globalization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.TypeScript
{
	public static class Functions
	{
		public const double NaN = double.NaN;

		public const double Infinity = double.PositiveInfinity;

		public static bool isNaN(double num)
		{
			return double.IsNaN(num);
		}

		public static bool isNaN(double? num)
		{
			return num != null && double.IsNaN(num.Value);
		}

		public static bool isNaN(DataValueType num)
		{
			// A wrapper whose Type is anything but "number" counts as NaN, so a string-typed value
			// gives true, while a null wrapper gives false.
			return num != null && (num.Type != "number" || double.IsNaN((double)num));
		}

		public static bool isNaN(object obj)
		{
			// Anything that is neither a DataValueType nor a boxed double, such as a boxed int or
			// a string, gives false.
			return obj != null && (obj is DataValueType number ? isNaN(number) : (obj is double ? double.IsNaN((double)obj) : false));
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


		public static double parseFloat(string value) 
		{
			// Cuts the string back to its last digit so "5f" becomes "5" and "12.5px" becomes
			// "12.5"; a string with no digit at all stays as it is, fails to parse and yields NaN.
			if (!string.IsNullOrEmpty(value) && !Char.IsDigit(value[value.Length - 1])) //ignore "5f" , ignore '5_'
			{
				for (var i = (value.Length - 1); i >= 0; i--)
				{
					if (Char.IsDigit(value[i]))
					{
						value = value.Substring(0, (i + 1));
						break;
					}
				}
			}

			if (TryParse(value, out var n))
			{
				return n;
			}

			return double.NaN;
		}


		public static bool TryParse(string value,out double num) 
		{
			num = 0;
			// The invariant culture is tried first so "1.5" means one and a half on any machine;
			// these styles reject thousands separators and surrounding whitespace, which only the
			// current-culture fallback may accept.
			if(double.TryParse(value,NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign | NumberStyles.AllowExponent, CultureInfo.InvariantCulture,out var d))
			{
				num = d;
				return true;
			}
			else if (double.TryParse(value, out var d1)) 
			{
				num = d1;
				return true;
			}

			return false;
		}


		public static double ToNumber(object obj)
		{
			// Null coerces to 0.
			if (obj == null)
				return 0;

			var dtv = obj as DataValueType;
			if (dtv!=null)
			{
				obj = dtv.Value;
			}

			if(obj is TypeScript.Date dt)
			{
				return dt.valueOf();
			}

			if(obj is string s)
			{
				if (string.IsNullOrEmpty(s))
					return 0;

				return Number.parseFloat(s);
			}

			try
			{
				return Convert.ToDouble(obj);
			}
			catch
			{
				return double.NaN;
			}
		}


		public static string TypeOf(DataValueType obj) {
			var t = obj != null ? obj.Type : default(string);
			if (t != null)
			{
				return t;
			}
			return "undefined";
		}
    

		public static string TypeOf(double? obj)
		{
			if(obj == null)
			{
				return "null";
			}
			return "number";
		}
		public static string TypeOf(double obj)
		{
			return "number";
		}
		/// <summary>
		/// Null gives "null", a typeless wrapper gives "undefined", and anything that is not a
		/// string, number or boolean falls through to "object".
		/// </summary>
		public static string TypeOf(object obj)
		{
			if (obj == null)
			{
				return "null";
			}

			if(obj is DataValueType dvt)
			{
				if (dvt.Type != null)
				{
					return dvt.Type;
				}
				return "undefined";
			}

			if (ObjectUtil.IsString(obj))
			{
				return "string";
			}
			else if (ObjectUtil.IsNumber(obj))
			{
				return "number";
			}
			else if (ObjectUtil.IsBoolean(obj))
			{
				return "boolean";
			}

			return "object";
			}
	}
}
