/*
 * Decides whether two dimension values are equal by comparing their raw values and their keys
 * through the shared data-value comparers.
 */
using GrapeCity.DataVisualization.Common;
using System.Collections;

using static GrapeCity.DataVisualization.TypeScript.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DimensionValueEqualityComparer : IEqualityComparer<IDimensionValue>
    {
        /// <summary>
        /// Shared instance; the class keeps no state.
        /// </summary>
        public static readonly _DimensionValueEqualityComparer _dimensionValueEqualityComparer = new _DimensionValueEqualityComparer();

        public bool _equalsWith(IDimensionValue a, IDimensionValue b)
        {
            // Identical references, including two nulls, are equal, while a single null is not.
            if (a == b)
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(a.rawValue, b.rawValue) &&
                _DataValueTypeEqualityComparer._dataValueTypeArrayEqualityComparer._equalsWith(a._keys, b._keys))
            {
                return true;
            }

            return false;
        }
    }
}
