/*
 * Compares data value types by delegating to _DataValueTypeUtility._equalsWith. It exposes one
 * shared comparer, and an array comparer built on that comparer, so single types and arrays of
 * types follow the same equality rule.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _DataValueTypeEqualityComparer : IEqualityComparer<GrapeCity.DataVisualization.Options.DataValueType> {
        public bool _equalsWith(GrapeCity.DataVisualization.Options.DataValueType x, GrapeCity.DataVisualization.Options.DataValueType y) {
            return _DataValueTypeUtility._equalsWith(x, y);
        }
        public _DataValueTypeEqualityComparer() {
        }
        public static readonly _DataValueTypeEqualityComparer _dataValueTypeEqualityComparer = new _DataValueTypeEqualityComparer();
        /// <summary>
        /// Wraps the shared element comparer, so arrays are compared element by element with the
        /// same rule.
        /// </summary>
        public static readonly _ArrayEqualityComparer<GrapeCity.DataVisualization.Options.DataValueType> _dataValueTypeArrayEqualityComparer = new _ArrayEqualityComparer<GrapeCity.DataVisualization.Options.DataValueType>(_dataValueTypeEqualityComparer);
    }
}
