/*
 * Compares coordinate values: two nulls are equal, a null and a non-null are not, two center
 * values are equal whatever their x and y, and otherwise x and y must both match exactly.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.TypeScript;

	public class _CoordinateValueEqualityComparer : IEqualityComparer<ICoordinateValue>
	{
		public static readonly _CoordinateValueEqualityComparer _coordinateValueEqualityComparer = new _CoordinateValueEqualityComparer();

		public bool _equalsWith(ICoordinateValue a, ICoordinateValue b)
        {
            if ((a == null) && (b == null))
            {
                return true;
            }

            if ((a == null) || (b == null))
            {
                return false;
            }

            if (a._center() && b._center())
            {
                return true;
            }

            return (a.x == b.x) && (a.y == b.y);
        }
	}
}
