/*
 * Compares coordinate values, treating two nulls as equal and a null against a non-null as
 * unequal.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;
namespace GrapeCity.DataVisualization.Chart
{
	public class _CoordinateValueEqualityComparer : IEqualityComparer<ICoordinateValue>
	{
		/// <summary>
		/// If either non-null value reports _center, the two count as equal whatever their x and y;
		/// otherwise x and y must both be equal.
		/// </summary>
		public bool _equalsWith(ICoordinateValue a, ICoordinateValue b)
		{
			return a == null && b == null
				? true
			: a == null || b == null
				? false
			: a._center() || b._center()
				? true
			: a.x == b.x && a.y == b.y;
		}


		public static readonly _CoordinateValueEqualityComparer _coordinateValueEqualityComparer = new _CoordinateValueEqualityComparer();
	}
}
