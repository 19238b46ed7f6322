/*
 * Treats two value options as equal when their types match and their numbers are equal under the
 * shared number comparer.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueOptionEqualityComparer : IEqualityComparer<IValueOption>
    {
        public static readonly _ValueOptionEqualityComparer _defaultEqualityComparer
            = new _ValueOptionEqualityComparer();
        /// <summary>
        /// Two nulls, or the same reference, count as equal. If exactly one side is null, the
        /// result is false.
        /// </summary>
        public bool _equalsWith(IValueOption a, IValueOption b)
            => a == b || a != null && b != null
                && a.type == b.type
                && _NumberEqualityComparer._numberEqualityComparer._equalsWith(a.value, b.value);
    }
}
