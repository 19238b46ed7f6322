/*
 * Compares number lists element by element and treats two NaN values as equal, so lists that
 * contain NaN can match. Two null lists are equal. A single null list, or lists of different
 * length, are unequal.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

	internal class _NumberArrayEqualityComparer : IEqualityComparer<List<double>>
	{
		private static readonly _DoubleEqualityComparer _numberComparer = new _DoubleEqualityComparer();

		public bool _equalsWith(List<double> a, List<double> b)
		{
			if(a == null && b == null)
			{
				return true;
			}
			else if(a == null || b == null)
			{
				return false;
			}
			if(a.Count != b.Count)
				return false;
			var len = a.Count;
			for(var i = 0; i < len; i++)
			{
				if(_numberComparer._equalsWith(a[i], b[i]) == false)
					return false;
			}

			return true;
		}
	}

	internal class _DoubleEqualityComparer
	{
		public bool _equalsWith(double a, double b)
		{
			// Plain == gives false for NaN == NaN, so both-NaN is handled before the ordinary
			// comparison.
			if(double.IsNaN(a) && double.IsNaN(b))
			{
				return true;
			}
			else if(double.IsNaN(a) || double.IsNaN(b))
			{
				return false;
			}
			return a == b;
		}
	}
}
