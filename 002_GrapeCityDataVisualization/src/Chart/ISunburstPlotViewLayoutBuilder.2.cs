/*
 * Builds the layout for a given sunburst plot view and config plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISunburstPlotViewLayoutBuilder : IQueryInterface
    {
        ISunburstPlotViewLayout _buildPlotViewLayout(ISunburstPlotView plotView, IConfigPluginOption option);
    }
}
