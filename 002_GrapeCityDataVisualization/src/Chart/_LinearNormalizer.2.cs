using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Implements IFunction.
    /// </summary>
    public class _LinearNormalizer : IFunction
    {
        /// <summary>
        /// Gets the maximum value. maximum value.
        /// </summary>
        public double max { get; private set; }

        /// <summary>
        /// Gets the minimum value minimum value.
        /// </summary>
        public double min { get; private set; }

        /// <summary>
        /// Gets the mean value mean value.
        /// </summary>
        public double mean { get; private set; }

        /// <summary>
        /// Gets whether to invert the result.
        /// </summary>
        public bool isInvert { get; private set; }

        /// <summary>
        /// Gets the <see cref="IFunction.type"/> type.
        /// </summary>
        public string type()
        {
            return "";
        }

        /// <summary>
        /// LinearNormalizer constructor.
        /// </summary>
        /// <param name="min">minimum value.</param>
        /// <param name="max">maximum value.</param>
        /// <param name="mean">mean value.</param>
        /// <param name="isInvert">Whether to invert the result.</param>
        protected _LinearNormalizer(double min, double max, double mean, bool isInvert)
        {
            this.max = max;
            this.min = min;
            this.isInvert = isInvert;
            this.mean = mean;
        }

        /// <summary>
        /// Creates a LinearNormalizer instance.
        /// </summary>
        /// <param name="set">The data point, which can be null.</param>
        /// <returns>The resulting instance. If <paramref name="set"/> is null, returns null.</returns>
        public static _LinearNormalizer from(List<double?> set)
        {
            double min, max, mean;
            if (set == null || set.Count == 0)
            {
                return null;
            }
            min = _Utility._toNonNullNumber(set.get(0), 0);
            max = min;
            mean = 0;
            foreach (double? value in set)
            {
                max = Math.max(value, max);
                mean += _Utility._toNonNullNumber(value, 0);
                min = Math.min(value, min);
            }
            if (max == min)
            {
                max += 1;
                min = 0;
            }
            return new _LinearNormalizer(min, max, mean / set.Count, false);
        }

        /// <summary>
        /// Gets the corresponding value based on the variable value.
        /// </summary>
        /// <param name="x">The variable value.</param>
        /// <returns>Returns the value y corresponding to the variable value x.</returns>
        public double? y(double? x)
        {
            if (!x.HasValue || Functions.isNaN((double)x) == true)
            {
                return null;
            }
            return ((isInvert == true) ? this._invertLinearNormalizer((double)x) : this._linearNormalizer((double)x));
        }

        /// <summary>
        /// Creates an inverted instance.
        /// </summary>
        /// <returns>The resulting instance.</returns>
        public _LinearNormalizer inv()
        {
            return new _LinearNormalizer(min, max, mean, (isInvert ? 1 : 0) != 1);
        }

        /// <summary>
        /// Performs a linear normalization calculation.
        /// </summary>
        /// <param name="a">The value a</param>
        /// <returns>Returns the normalized value of a</returns>
        private double _linearNormalizer(double a)
        {
            return (a - min) / (max - min);
        }

        /// <summary>
        /// Performs an inverse linear normalization calculation.
        /// </summary>
        /// <param name="a">The value a</param>
        /// <returns>Returns the value that a was normalized from</returns>
        private double _invertLinearNormalizer(double a)
        {
            return a * (max - min) + min;
        }

        /// <summary>
        /// Gets Expression.
        /// </summary>
        public Expression expression()
        {
            return null;
        }
    }

}
