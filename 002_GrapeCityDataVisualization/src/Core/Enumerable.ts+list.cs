/*
 * Adapts a comparison delegate into a comparer that returns only the sign, and sorts a list in
 * place with a stable top-down merge sort. List.sort allocates one scratch list, then the
 * recursive sort splits the index range in half and merge combines adjacent sorted runs through
 * the scratch list before copying them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Core
{
    class DelegateCompararer<T0> : System.Collections.Generic.IComparer<T0>, IComparer
    {
        public DelegateCompararer(Func<T0, T0, double> cmp)
        {
            if (cmp == null)
            {
                throw new ArgumentNullException("cmp");
            }


            _cmp0 = cmp;
        }

        public DelegateCompararer(Comparison<T0> cmp)
        {
            if (cmp == null)
            {
                throw new ArgumentNullException("cmp");
            }


            _cmp1 = cmp;
        }

        private readonly Func<T0, T0, double> _cmp0;
        private readonly Comparison<T0> _cmp1;
        private readonly IComparer _cmp2;

        /// <summary>
        /// Uses the first delegate that was set and reduces its result to its sign. A double
        /// comparer returning 0.25 yields 1, and NaN is neither above nor below zero, so it yields
        /// 0.
        /// </summary>
        public int Compare(T0 a, T0 b)
        {
            double v = 0;

            if (_cmp0 != null)
            {
                v = _cmp0(a, b);
            }
            else if (_cmp1 != null)
            {
                v = _cmp1(a, b);
            }
            else if (_cmp2 != null)
            {
                v = _cmp2.Compare(a, b);
            }

            if (v > 0)
            {
                return 1;
            }
            else if (v < 0)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        int IComparer.Compare(object a, object b)
        {
            return Compare((T0)a, (T0)b);

        }
    }

    class List<T0>
    {
        public List(System.Collections.Generic.IComparer<T0> cmp)
        {
            if (cmp == null)
            {
                throw new ArgumentNullException("cmp");
            }

            _cmp = cmp;
        }

        private System.Collections.Generic.IComparer<T0> _cmp;

        public void sort(System.Collections.Generic.List<T0> list)
        {
			// A null, empty or one-item list is already sorted, so no scratch list is allocated.
			if(list == null || list.Count <= 1)
			{
				return;
			}

			var r = new System.Collections.Generic.List<T0>(list.Count);
			// merge writes into the scratch list by index, so it needs list.Count slots before
			// sorting starts.
			ArrayExtension.setLength(r, list.Count);

			sort(list, r, 0, list.Count-1);
        }

		private void sort(System.Collections.Generic.List<T0> list, System.Collections.Generic.List<T0> tmp, int left, int right)
		{
		    if (left >= right) return;

		    // This form avoids overflowing left + right. For left 0 and right 4 it gives 2, so the
		    // halves are 0..2 and 3..4.
		    var mid = left + (right - left) / 2;
		    sort(list, tmp, left, mid);
		    sort(list, tmp, mid + 1, right);
            merge(list, tmp, left, mid, right);
		}

		private void merge(System.Collections.Generic.List<T0> list, System.Collections.Generic.List<T0> tmp, int left, int mid, int right)
		{
            int length = right - left + 1;
		    int leftIndex = left;
		    int rightIndex = mid + 1;
            int tmpIndex = left;
            while (leftIndex <= mid && rightIndex <= right)
            {
                // The right item is taken only when it is strictly smaller, so equal items keep
                // their input order and the sort is stable.
                if (_cmp.Compare(list[rightIndex], list[leftIndex]) < 0) {
                    tmp[tmpIndex++] = list[rightIndex++];
                }
                else
                {
                    tmp[tmpIndex++] = list[leftIndex++];
                }
            }

            // The loop stops once one half is used up, so at most one of these two copies has a
            // nonzero length and tmpIndex need not advance between them.
            copy(list, leftIndex, tmp, tmpIndex, mid - leftIndex+1);
            copy(list, rightIndex, tmp, tmpIndex, right-rightIndex+1);
            // Writes the merged run back over the same range: halves [1,3] and [2] become 1,2,3.
            copy(tmp, left, list, left, length);
        }

        private void copy(System.Collections.Generic.List<T0> s, int sIndex, System.Collections.Generic.List<T0> d, int dIndex, int length)
        {
            for (var i = 0; i < length; i++)
            {
                d[dIndex + i] = s[sIndex + i];
            }
        }
    }
}
