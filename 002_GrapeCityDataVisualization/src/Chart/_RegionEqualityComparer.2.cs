/*
 * Shared comparers for regions: a single-region comparer and, built on it, a comparer for lists of
 * regions used by the composite regions.
 */
namespace GrapeCity.DataVisualization.Chart
{
    ///@internal
    public class _RegionEqualityComparer : _ObjectEqualityComparer<IRegion>
    {
        public static readonly _RegionEqualityComparer _regionEqualityComparer = new _RegionEqualityComparer();
        public static readonly _ArrayEqualityComparer<IRegion> _regionArrayEqualityComparer = new _ArrayEqualityComparer<IRegion>(_regionEqualityComparer);
    }
}
