using System;


namespace GrapeCity.DataVisualization.TypeScript
{
	/// <summary>
	/// Provides values that represent numbers, and the largest and smallest possible values of a Number data type.
	/// <see cref="https://www.w3schools.com/jsref/jsref_obj_number.asp"/>
	/// </summary>
	// Nan,MIN_VALUE  ,MAX_VALUE  NEGATIVE_INFINITY POSITIVE_INFINITY
	public sealed class Number
	{
		#region Field

		/// <summary>
		/// The smallest possible number in JavaScript is 5E-324
		/// </summary>
		public const double MIN_VALUE = 5E-324;

		/// <summary>
		/// 	Yhe largest possible number in JavaScript is 1.7976931348623157E+308
		/// </summary>
		public const double MAX_VALUE = 1.7976931348623157E+308;

		/// <summary>
		/// 	"Not a Number" value
		/// </summary>
		public const double NaN = double.NaN;

		/// <summary>
		/// 	Negative Infinity value
		/// </summary>
		public const double NEGATIVE_INFINITY = double.NegativeInfinity;

		/// <summary>
		/// 	Infinity value
		/// </summary>
		public const double POSITIVE_INFINITY = double.PositiveInfinity;

		#endregion

		public static bool isNaN(double num)
		{
			return double.IsNaN(num);
		}

		public static bool isFinite(double num)
		{
			return (!double.IsNaN(num) && num != Double.NegativeInfinity) && num != Double.PositiveInfinity;
		}

		public static double parseInt(string value, int fromBase = 10)
		{
			try
			{
				if (fromBase == 16)
				{
					var match = StringExtension.match(value, @"^[-+]?(0[xX])?[\da-fA-F]+");
					if (match == null)
					{
						return double.NaN;
					}

					return Convert.ToInt32(match[0], 16);
				}

				return Convert.ToInt32(value, fromBase);
			}
			catch
			{
				return double.NaN;
			}
		}

		public static double parseFloat(string value) 
		{
			if (Functions.TryParse(value, out var num))
			{
				return num;
			}

			return double.NaN;
		}
	}
}
