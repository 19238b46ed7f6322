/*
 * Null-aware ordinal string equality: two nulls match, and one null never does. Two shared static
 * instances are kept: the comparer itself and an _ArrayEqualityComparer wrapping it.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _StringEqualityComparer : IEqualityComparer<string>
	{
		public bool _equalsWith(string a, string b)
		{
			return (a == null && b == null) ? true : (a == null || b == null) ? false : a == b;
		}

		public static readonly _StringEqualityComparer _stringEqualityComparer = new _StringEqualityComparer();

		public static readonly _ArrayEqualityComparer<string> _stringArrayEqualityComparer = new _ArrayEqualityComparer<string>(_StringEqualityComparer._stringEqualityComparer);
	}
}
