/*
 * Holds the result of measuring text: a width, an overflow mode and multi-line string metrics, all
 * set once by the constructor and read-only afterwards.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    internal class _TextMeasureResult
    {
        #region properties
        public double width { get; private set; }

        public TextOverflow overflow { get; private set; }

        public IMultiLineStringMetricsResult metrics { get; private set; }

        #endregion

        #region constructor
        /// <summary>
        /// Stores the arguments as given, with no checks.
        /// </summary>
        public _TextMeasureResult(double width, TextOverflow overflow, IMultiLineStringMetricsResult metrics)
        {
            this.width = width;
            this.overflow = overflow;
            this.metrics = metrics;
        }
        #endregion
    }
}
