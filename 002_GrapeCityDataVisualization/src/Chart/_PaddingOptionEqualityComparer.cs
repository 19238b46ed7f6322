/*
 * Compares two padding options side by side using the default value comparer.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PaddingOptionEqualityComparer : IEqualityComparer<IPaddingOption>
    {
        public static readonly _PaddingOptionEqualityComparer _paddingOptionEqualityComparer = new _PaddingOptionEqualityComparer();

        public bool _equalsWith(IPaddingOption a, IPaddingOption b)
        {
            if (ReferenceEquals(a, b)) return true;
            // The same reference, including both null, is equal; exactly one null is unequal.
            if (a == null || b == null) return false;

            // Sides are checked in the order left, top, right, bottom, and the first mismatch
            // returns false without looking at the rest.
            if (!_ValueOptionEqualityComparer._defaultEqualityComparer._equalsWith(a.left, b.left)) return false;
            if (!_ValueOptionEqualityComparer._defaultEqualityComparer._equalsWith(a.top, b.top)) return false;
            if (!_ValueOptionEqualityComparer._defaultEqualityComparer._equalsWith(a.right, b.right)) return false;
            if (!_ValueOptionEqualityComparer._defaultEqualityComparer._equalsWith(a.bottom, b.bottom)) return false;
            return true;
        }
    }
}
