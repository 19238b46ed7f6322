/*
 * Treats two detail values as equal when both are null or both are the same object. Otherwise,
 * both must be non-null, their keys must match under the data value comparer, and both must hold
 * the same definition object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DetailValueEqualityComparer : IEqualityComparer<IDetailValue>
    {
        public static readonly _DetailValueEqualityComparer _detailValueEqualityComparer = new _DetailValueEqualityComparer();

        public bool _equalsWith(IDetailValue a, IDetailValue b)
        {
            if ((a == null) && (b == null))
            {
                return true;
            }
            if ((a == null) || (b == null))
            {
                return false;
            }
            if ((object)a == (object)b)
            {
                return true;
            }
            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(a._key(), b._key()))
            {
                // The definition comparison uses reference equality, so equal keys under different
                // definition objects do not match.
                return a._definition() == b._definition();
            }
            return false;
        }
    }
}
