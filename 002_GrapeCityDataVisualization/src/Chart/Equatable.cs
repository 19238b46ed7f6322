/*
 * Declares namespace-local equality contracts. Inside this namespace they take precedence over the
 * System types of the same names.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IEquatable<T>
	{
		bool equalsWith(T other);
	}

	public interface IEqualityComparer<T>
	{
		bool _equalsWith(T a, T b);
	}
}
