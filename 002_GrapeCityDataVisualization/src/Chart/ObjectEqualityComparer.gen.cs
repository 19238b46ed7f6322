/*
 * Null-aware equality for reference types: two nulls match, one null never does, and otherwise
 * a.equalsWith(b) decides.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ObjectEqualityComparer<T> : IEqualityComparer<T> where T : class, IEquatable<T>
	{
		public bool _equalsWith(T a, T b)
		{
			return (a == null && b == null) ? true : (a == null || b == null) ? false : a.equalsWith(b);
		}
	}
}
