/*
 * Near-equality for nullable doubles: nulls match only each other, and NaN matches only NaN. Other
 * values match when their difference is below the precision, with 1e-12 passed as the fallback
 * when none is given. With precision 0.5, 1.2 and 1.6 match.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _NumberPixelRoundEqualityComparer : IEqualityComparer<double?>
	{
		private readonly double? precision;

		public _NumberPixelRoundEqualityComparer(double? precision = default)
		{
			this.precision = precision;
		}

		public bool _equalsWith(double? a, double? b)
		{
			return (a == null && b == null) ? true : (a == null || b == null) ? false : (TypeScript.Functions.isNaN(a) && TypeScript.Functions.isNaN(b)) ? true : (TypeScript.Functions.isNaN(a) || TypeScript.Functions.isNaN(b)) ? false : TypeScript.Math.abs(a - b) < GrapeCity.DataVisualization.Chart._Utility._toNonNullNumber(this.precision, 1e-12);
		}

		public static readonly IEqualityComparer<double?> _numberPixelRoundEqualityComparer = new _NumberPixelRoundEqualityComparer();
	}
}
