/*
 * Exposes a shared point comparer and an array comparer constructed from it, so both apply the
 * same point comparison.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PointEqualityComparer : _ObjectEqualityComparer<IPoint>
    {
        public static readonly _PointEqualityComparer _pointEqualityComparer = new _PointEqualityComparer();
        public static readonly _ArrayEqualityComparer<IPoint> _pointArrayEqualityComparer = new _ArrayEqualityComparer<IPoint>(_pointEqualityComparer);
    }
}
