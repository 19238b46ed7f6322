/*
 * Treats two dimension values as equal when they are the same reference, or when both are non-null
 * and have equal raw values and equal key arrays, using the shared data-value comparers. One
 * shared instance is exposed.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DimensionValueEqualityComparer : IEqualityComparer<IDimensionValue>
    {
        public bool _equalsWith(IDimensionValue a, IDimensionValue b)
        {
            if (a == b) return true;
            if (a == null || b == null) return false;

            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(a.rawValue, b.rawValue))
                return _DataValueTypeEqualityComparer._dataValueTypeArrayEqualityComparer._equalsWith(a._keys, b._keys);
            return false;
        }

        public static readonly _DimensionValueEqualityComparer _dimensionValueEqualityComparer = new _DimensionValueEqualityComparer();
    }
}
