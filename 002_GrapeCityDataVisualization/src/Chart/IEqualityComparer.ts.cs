/*
 * Compares two lists using an element comparer supplied at construction. Two null lists count as
 * equal, while one null list or a length mismatch counts as unequal. Otherwise the comparison
 * stops at the first pair of elements the comparer rejects.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ArrayEqualityComparer<T> : IEqualityComparer<List<T>>
    {
        private readonly IEqualityComparer<T> _comparer;
        
        /// <summary>
        /// The given comparer is stored and used for every element pair.
        /// </summary>
        public _ArrayEqualityComparer(IEqualityComparer<T> comparer)
        {
            this._comparer = comparer;
        }

        public bool _equalsWith(List<T> a, List<T> b)
        {
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a.Count != b.Count)
                return false;
            var len = a.Count;
            for (var i = 0; i < len; i++)
            {
                if (this._comparer._equalsWith(a[i], b[i]) == false)
                    return false;
            }

            return true;
        }
    }
}
