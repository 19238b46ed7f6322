/*
 * Selects items from a list using a start index, an end bound and a step. A negative index counts
 * back from the end of the list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SliceFilter<T> : IArrayFilter<T>
    {
        protected readonly double? _start;
        protected readonly double? _end;
        protected readonly double? _step;

        public _SliceFilter(double? start, double? end, double? step)
        {
            this._start = start;
            this._end = end;
            this._step = step;
        }

        public List<T> _filter(List<T> arr)
        {
            if (arr != null)
            {
                var len = (double)arr.Count;
                double idx = !(this._start.HasValue) ? 0 : (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(this._start) ? 0 : (double)this._start.Value);
                // An end that is null, zero or NaN means the list length, so an end of 0 selects
                // through the end rather than nothing.
                double max = !(this._end.HasValue) || this._end == 0 ? (double)arr.Count : (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(this._end) ? (double)(arr.Count) : (double)this._end.Value);
                // A step that is null, zero or NaN becomes 1, which keeps the loop from never
                // advancing.
                double inc = !(this._step.HasValue) || this._step == 0 || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(this._step) ? 1.0 : (double)this._step.Value;

                // Both bounds are clamped to the range 0 to len. For example, with 5 items, start
                // -2 becomes 3 and end -1 becomes 4, so only index 3 is taken.
                idx = idx < 0 ? GrapeCity.DataVisualization.TypeScript.Math.max(0.0, idx + len) : GrapeCity.DataVisualization.TypeScript.Math.min(len, idx);
                max = max < 0 ? GrapeCity.DataVisualization.TypeScript.Math.max(0.0, max + len) : GrapeCity.DataVisualization.TypeScript.Math.min(len, max);

                List<T> mapped = new List<T>();
                // The i >= 0 guard ends a negative step once it passes index 0.
                for (double i = idx; i < max && i >= 0.0; i += inc)
                {
                    mapped.push(arr.get(i));
                }

                return mapped;
            }
            // Null input returns null rather than an empty list.
            return null;
        }
    }

}
