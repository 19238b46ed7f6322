// Copies kept out of the build, moved unchanged from IEqualityComparer.2.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Compares nullable numbers so that two nulls match and two NaN values match, which plain ==
	/// on doubles does not do for NaN.
	/// </summary>
	public class _NumberEqualityComparer : IEqualityComparer<double?>
	{
		public static readonly IEqualityComparer<double?> _numberEqualityComparer = new _NumberEqualityComparer();
		public static readonly IEqualityComparer<List<double>> _numberArrayEqualityComparer = new _NumberArrayEqualityComparer();

		/// <summary>
		/// Checks run in order: both null gives true, one null gives false, both NaN gives true,
		/// exactly one NaN gives false, and only then are the values compared; for example NaN and
		/// NaN give true, while 2 and null give false.
		/// </summary>
		public bool _equalsWith(double? a, double? b)
		{
			if(a == null && b == null)
			{
				return true;
			}
			else if(a == null || b == null)
			{
				return false;
			}
			else if(double.IsNaN(a.Value) && double.IsNaN(b.Value))
			{
				return true;
			}
			else if(!double.IsNaN(a.Value) && double.IsNaN(b.Value))
			{
				return false;
			}
			else if(double.IsNaN(a.Value) && !double.IsNaN(b.Value))
			{
				return false;
			}
			else
			{
				return a == b;
			}
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public class _NumberPixelRoundEqualityComparer : IEqualityComparer<double?>
	{
		public static readonly IEqualityComparer<double?> _numberPixelRoundEqualityComparer = new _NumberPixelRoundEqualityComparer();
		private readonly double? _precision;

		public _NumberPixelRoundEqualityComparer(double? precision = null)
		{
			this._precision = precision;
		}

		public bool _equalsWith(double? a, double? b)
		{
			if(a == null && b == null)
			{
				return true;
			}
			else if(a == null || b == null)
			{
				return false;
			}
			else if(double.IsNaN(a.Value) && double.IsNaN(b.Value))
			{
				return true;
			}
			else if(!double.IsNaN(a.Value) && double.IsNaN(b.Value))
			{
				return false;
			}
			else if(double.IsNaN(a.Value) && !double.IsNaN(b.Value))
			{
				return false;
			}

			double? delta;
			if(a == null || b == null)
				delta = null;
			else
				delta = a - b;
			// Equal when the absolute difference is strictly below the tolerance, which is 1/1000
			// when no precision was given: 1.0004 and 1.0 differ by 0.0004 and match, while 1.002
			// and 1.0 differ by 0.002 and do not.
			return Math.abs(delta.Value) < ((_precision == null) ? (1.0 / 1000) : (_precision.Value));
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public class _ObjectEqualityComparer<T> : IEqualityComparer<T> where T : IEquatable<T>
	{
		/// <summary>
		/// Two nulls match and one null fails; otherwise the result comes from the equalsWith of
		/// the first argument.
		/// </summary>
		public bool _equalsWith(T a, T b)
		{
			if(a == null && b == null)
				return true;
			if(a == null || b == null)
				return false;
			return a.equalsWith(b);
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public class _StringEqualityComparer : IEqualityComparer<string>
	{
		public static readonly _StringEqualityComparer _stringEqualityComparer = new _StringEqualityComparer();
		/// <summary>
		/// Must stay below the field above, because static initializers run in textual order and
		/// the shared string comparer has to exist before it is handed to the array comparer.
		/// </summary>
		public static readonly _ArrayEqualityComparer<string> _stringArrayEqualityComparer = new _ArrayEqualityComparer<string>(_stringEqualityComparer);

		public bool _equalsWith(string a, string b)
		{
			if(a == null && b == null)
				return true;
			if(a == null || b == null)
				return false;
			return a == b;
		}
	}
}
