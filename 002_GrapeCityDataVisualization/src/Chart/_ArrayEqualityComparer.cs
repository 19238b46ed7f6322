/*
 * Compares two lists element by element, handing each pair to the element comparer given at
 * construction. Two null lists are equal and a single null list is not. Lists of different length
 * differ before any element is checked.
 */
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ArrayEqualityComparer<T> : IEqualityComparer<List<T>>
    {
        private readonly IEqualityComparer<T> comparer;

        public _ArrayEqualityComparer(IEqualityComparer<T> comparer)
        {
            this.comparer = comparer;
        }

        public bool _equalsWith(List<T> a, List<T> b)
        {
            if (a == null && b == null)
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            if (a.Count != b.Count)
            {
                return false;
            }

            // Elements are paired by index, and the first pair the comparer rejects ends the loop
            // with false.
            for (int i = 0, n = a.Count; i < n; i++)
            {
                if (!(comparer._equalsWith(a[i], b[i])))
                {
                    return false;
                }
            }

            return true;
        }


    }
}
