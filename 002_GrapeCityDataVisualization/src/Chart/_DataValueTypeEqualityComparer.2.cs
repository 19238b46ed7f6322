/*
 * Supplies equality for DataValueType values by delegating to DataValueTypeExtension._equals, plus
 * a shared comparer for arrays of them built on the same rule.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataValueTypeEqualityComparer : IEqualityComparer<DataValueType>
    {
        public static readonly _DataValueTypeEqualityComparer _dataValueTypeEqualityComparer =
            new _DataValueTypeEqualityComparer();

        public bool _equalsWith(DataValueType a, DataValueType b)
        {
            return DataValueTypeExtension._equals(a, b);
        }

        /// <summary>
        /// Static fields initialize in textual order, so the element comparer above already exists
        /// when this array comparer is constructed.
        /// </summary>
        public static readonly _ArrayEqualityComparer<DataValueType> _dataValueTypeArrayEqualityComparer =
            new _ArrayEqualityComparer<DataValueType>(_dataValueTypeEqualityComparer);
    }
}
