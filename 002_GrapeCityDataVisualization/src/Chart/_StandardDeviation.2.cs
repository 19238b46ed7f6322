/*
 * Computes one sample standard deviation across all valid values, scaled by a factor that defaults
 * to 1, and attaches that same spread and the shared mean to every valid position, while missing
 * or NaN positions get illegal entries.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StandardDeviation : IVariabilityCalculator
    {
        public _StandardDeviation()
        {
            this._scale = 1.0d;
        }
        public bool _replaceJoin()
        {
            return true;
        }
        private double _scale;
        public double? scale
        {
            set
            {
                if (value != null)
                {
                    if (value < 0.0d)
                    {
                        throw new AssertError(ErrorCode.OptionValueShouldBePositive, new object[] { value });
                    }
                }
                if (value != null)
                {
                    this._scale = (double)value;
                }
            }
        }
        public List<IVariability> _calculate(List<double?> samples)
        {
            // Only non-null, non-NaN samples feed the statistics, and fewer than two of them
            // returns null because the n - 1 divisor needs at least two values.
            var withoutNulls = samples.filter(x => x != null && Functions.isNaN(x) == false);
            if (withoutNulls != null && withoutNulls.Count > 1)
            {
                double avg = (double)(withoutNulls.reduce((a, b) => { if (a == null || b == null) { return null; } return a + b; }, 0.0d)).Value / withoutNulls.Count;
                double stdev = 0.0d;
                foreach (double? item in withoutNulls)
                {
                    stdev += ((item - avg) * (item - avg)) ?? 0;
                }
                // For [2, 4, null, 6], the mean is 4 and the squared deviations are 4 + 0 + 4 = 8,
                // so dividing by 3 - 1 gives 4, its square root is 2, and multiplying by scale 1
                // gives 2.
                stdev = System.Math.Sqrt((double)(stdev / (withoutNulls.Count - 1))) * this._scale;
                var result = new List<IVariability>();
                foreach (double? item in samples)
                {
                    if (item == null || Functions.isNaN(item))
                    {
                        result.push(_Variability._illegal());
                        continue;
                    }
                    // Each entry carries the shared mean, not the sample's own value.
                    result.push(_Variability._from(stdev, stdev, avg));
                }
                return result;
            }
            return null;
        }
    }
}
