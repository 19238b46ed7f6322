/*
 * Turns a list of nullable samples into per-sample error ranges: a scaled sample standard
 * deviation centred on the mean, or a standard error centred on each sample. Both calculators drop
 * null and NaN samples and find the mean with one reduce. A second reduce then runs through a
 * nested helper, whose mean field must be set first, to sum squared deviations, and that sum is
 * divided by count minus one. The result keeps the input's length and order, with an illegal entry
 * wherever the sample was null or NaN.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Sample standard deviation whose half-width is multiplied by a non-negative factor, 1 unless
    /// changed.
    /// </summary>
    public class _StandardDeviation : IVariabilityCalculator
    {
        public _StandardDeviation()
        {
            _scale = (double)(1);
        }

        /// <summary>
        /// Returns true, while _StandardError returns false; here every range is anchored at the
        /// shared mean rather than at the sample.
        /// </summary>
        public bool _replaceJoin()
        {
            return true;
        }

        private double _scale;

        /// <summary>
        /// Write-only: a negative value raises AssertError, null leaves the current factor
        /// unchanged, and 0 collapses every range to zero width.
        /// </summary>
        public double? scale
        {
            set
            {
                if (value != null && value < 0)
                {
                    throw new AssertError(ErrorCode.NegativeValue, new object[] { value });
                }

                if (value != null)
                {
                    _scale = (double)value;
                }
            }
        }

        public List<IVariability> _calculate(List<double?> samples)
        {
            var filteredSamples = (new List<double?>(samples)).filter(v => v != null && (Functions.isNaN(v)) == false);

            // At least two usable samples are needed because the variance divides by count minus
            // one; otherwise the method returns null instead of a list.
            if (filteredSamples != null && filteredSamples.Count > 1)
            {
                var deviationSum = new SquaredDeviationSum();
                var count = filteredSamples.Count;
                var total = filteredSamples.reduce<double?>((a, b) => ((a == null) || (b == null)) ? null : (a + b), (double?)(0));
                // The mean must be stored before the second reduce, which reads it inside add.
                deviationSum.mean = (double)total.Value / count;

                List<IVariability> variabilities = null;
                {
                    var sumOfSquares = filteredSamples.reduce<double?>(deviationSum.add, (double?)(0));
                    // For samples 1, 3, null, 5: three remain, the mean is 3, the squares sum to
                    // 8, and 8 / 2 = 4 gives sigma 2 at scale 1.
                    var sigma = Math.sqrt((double?)((double)sumOfSquares.Value / (count - 1))) * _scale;
                    variabilities = new List<IVariability>();
                    // Walks the unfiltered input so each output position matches its sample.
                    foreach (var sample in samples)
                    {
                        if (sample == null || Functions.isNaN(sample))
                        {
                            variabilities.push(_Variability._illegal());
                            continue;
                        }
                        // Every usable sample gets the same symmetric sigma around the mean.
                        variabilities.push(_Variability._from(sigma, sigma, deviationSum.mean));
                    }
                }
                return variabilities;
            }
            return null;
        }

        private sealed class SquaredDeviationSum
        {
            public double mean;

            public SquaredDeviationSum()
            {

            }

            /// <summary>
            /// Reducer step that adds value's squared distance from mean to the running sum; with
            /// mean 3, the values 1, 3 and 5 add 4, 0 and 4.
            /// </summary>
            public double? add(double? sum, double? value)
            {
                var deviation = value - mean;
                var squared = deviation * deviation;
                return sum + squared;
            }
        }
    }

    /// <summary>
    /// Standard error of the mean, with no scale factor, placed around each sample's own value.
    /// </summary>
    public class _StandardError : IVariabilityCalculator
    {
        public bool _replaceJoin()
        {
            return false;
        }

        public List<IVariability> _calculate(List<double?> samples)
        {
            var filteredSamples = (new List<double?>(samples)).filter(v => v != null && (Functions.isNaN(v)) == false);
            if (filteredSamples != null && filteredSamples.Count > 1)
            {
                var deviationSum = new SquaredDeviationSum();
                var count = filteredSamples.Count;
                var total = filteredSamples.reduce<double?>((a, b) => ((a == null) || (b == null)) ? null : (a + b), (double?)(0));
                deviationSum.mean = (double)total.Value / count;

                List<IVariability> variabilities = null;
                {
                    var sumOfSquares = filteredSamples.reduce<double?>(deviationSum.add, (double?)(0));
                    // Divides the sample deviation by the square root of count; for the same three
                    // samples this gives 2 / sqrt(3), about 1.155.
                    var sigma = Math.sqrt((double?)((double)sumOfSquares.Value / (count - 1))) / Math.sqrt((double?)count);
                    variabilities = new List<IVariability>();
                    foreach (var sample in samples)
                    {
                        if (sample == null || Functions.isNaN(sample))
                        {
                            variabilities.push(_Variability._illegal());
                            continue;
                        }
                        // Centred on the sample itself, so the bars move with each point while
                        // their width is shared.
                        variabilities.push(_Variability._from(sigma, sigma, (double)sample));
                    }
                }
                return variabilities;
            }
            return null;
        }

        private sealed class SquaredDeviationSum
        {
            public double mean;

            public SquaredDeviationSum()
            {

            }

            public double? add(double? sum, double? value)
            {
                var deviation = value - mean;
                var squared = deviation * deviation;
                return sum + squared;
            }
        }
    }
}
