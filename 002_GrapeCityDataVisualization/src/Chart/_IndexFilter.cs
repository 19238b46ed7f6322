/*
 * Picks at most one element from a list by a position that may count from the end.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 正数表示从前往后的索引 【0 : n】    闭合区间
    /// </summary>
    public class _IndexFilter<T> : IArrayFilter<T>
    {
        protected readonly double _index;

        public _IndexFilter(double index)
        {
            this._index = index;
        }

        public List<T> _filter(List<T> arr)
        {
            if (arr != null)
            {
                // Negative positions count from the end, and both directions are clamped and then
                // truncated. On three items, -1 gives 2, -5 gives 0, 10 gives 2 and 1.7 gives 1.
                int index = this._index < (0)
                    ? (int)Math.max((0), this._index + arr.Count)
                    : (int)Math.min(arr.Count - 1, this._index);
                List<T> result = null;
                // An empty list fails this test, so it yields null rather than an empty list.
                if ((0) <= index && index < arr.Count)
                {
                    result = new List<T>();
                    result.push(arr[index]);
                }
                return result;
            }
            return null;
        }
    }
}
