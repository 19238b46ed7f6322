/*
 * Builds a cluster key string for a series within a bar plot.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IClusterKeyBuilder: IQueryInterface
    {
        /// <summary>
        /// The key depends on the plot, the series data and the axis mode passed in.
        /// </summary>
        string _buildClusterKey(IBarCartesianPlotView plot, ICartesianSeriesData dataSeries, AxisMode axisMode);
    }
}
