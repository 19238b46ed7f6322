/*
 * Computes per-value error bar spreads from fixed amounts in the option rather than from the data.
 * _calculateBy ignores the points and plot view and returns the same result as _calculate.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Custom error amounts: the option's errorValues give the positive and negative spread of each
    /// value in order; a shorter list repeats its last entry.
    /// </summary>
    public class _CustomErrorBarVariabilityCalculator : IVariabilityCalculator
    {
        private readonly IErrorBarOption _option;

        public _CustomErrorBarVariabilityCalculator(IErrorBarOption option)
        {
            this._option = option;
        }

        public bool _replaceJoin()
        {
            return false;
        }

        public List<IVariability> _calculate(List<double?> values)
        {
            // Null values or an empty list give null rather than an empty list.
            if (values == null || values.Count <= 0)
            {
                return null;
            }
            var errorValues = this._option != null ? this._option.errorValues : null;
            var result = new List<IVariability>();
            for (int i = 0; i < values.Count; i++)
            {
                double? value = values[i];
                // A missing or NaN value, or no error values at all, still adds an illegal entry,
                // so the result keeps one entry per input value in the same order.
                if (value == null || Functions.isNaN(value) || errorValues == null || errorValues.Count == 0)
                {
                    result.push(_Variability._illegal());
                    continue;
                }
                // Example: with two error values and four inputs, inputs 0 to 3 use entries 0, 1,
                // 1, 1.
                var errorValue = errorValues[System.Math.Min(i, errorValues.Count - 1)];
                if (errorValue == null)
                {
                    result.push(_Variability._illegal());
                    continue;
                }
                result.push(_Variability._from(errorValue.positive, errorValue.negative, (double)value));
            }
            return result;
        }

        public List<IVariability> _calculateBy(List<double?> values, List<ICartesianPointView> points, ICartesianPlotView plotView)
        {
            return this._calculate(values);
        }
    }
}
