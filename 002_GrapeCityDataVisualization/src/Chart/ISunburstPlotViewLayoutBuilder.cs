/*
 * Queryable builder that creates a sunburst layout for a plot view from a plugin option.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
	public interface ISunburstPlotViewLayoutBuilder : IQueryInterface
    {
        ISunburstPlotViewLayout _buildPlotViewLayout(ISunburstPlotView plotView, IConfigPluginOption option);
    }
}
