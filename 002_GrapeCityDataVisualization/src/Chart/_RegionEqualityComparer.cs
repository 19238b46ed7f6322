/*
 * Shared comparers for single regions and region lists; the list comparer is declared second
 * because static fields initialize in textual order.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _RegionEqualityComparer : _ObjectEqualityComparer<IRegion>
    {
        public static readonly _RegionEqualityComparer _regionEqualityComparer = new _RegionEqualityComparer();
        public static readonly _ArrayEqualityComparer<IRegion> _regionArrayEqualityComparer = new _ArrayEqualityComparer<IRegion>(_regionEqualityComparer);
    }
}
