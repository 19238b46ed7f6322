/*
 * Defines equality for nullable doubles and for lists of doubles in which NaN equals NaN, which
 * the == operator alone does not give. The nullable comparer also treats two nulls as equal, and
 * shared static instances are exposed for reuse. The list comparer checks null, then length, then
 * each pair through the non-nullable comparer.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NumberEqualityComparer : IEqualityComparer<Double?>
    {
        public bool _equalsWith(Double? a, Double? b)
        {
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            // NaN == NaN is false, so NaN is settled before the final comparison: (NaN, NaN) gives
            // true and (NaN, 1) gives false.
            if ((Double.IsNaN(a.Value)) && (Double.IsNaN(b.Value)))
                return true;
            if ((Double.IsNaN(a.Value)) || (Double.IsNaN(b.Value)))
                return false;
            return a == b;
        }

        public static readonly IEqualityComparer<Double?> _numberEqualityComparer = new _NumberEqualityComparer();

        public static readonly IEqualityComparer<List<double>> _numberArrayEqualityComparer = new _CustomNumberArrayEqualityComparer();
    }

    class _CustomNumberArrayEqualityComparer : IEqualityComparer<List<double>>
    {
        /// <summary>
        /// One stateless instance is shared by all list comparisons.
        /// </summary>
        private static readonly _CustomNumberEqualityComparer EqualityComparer = new _CustomNumberEqualityComparer();
        public bool _equalsWith(List<double> a, List<double> b)
        {
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a.Count != b.Count)
                return false;
            for (int i = 0, n = a.Count; i < n; i++)
            {
                if (!EqualityComparer._equalsWith(a[i], b[i]))
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Implements no interface; in this code it is used only by the list comparer above.
    /// </summary>
    class _CustomNumberEqualityComparer
    {
        public bool _equalsWith(double a, double b)
        {
            if ((double.IsNaN(a)) && (double.IsNaN(b)))
                return true;
            if ((double.IsNaN(a)) || (double.IsNaN(b)))
                return false;
            return a == b;
        }

    }
}
