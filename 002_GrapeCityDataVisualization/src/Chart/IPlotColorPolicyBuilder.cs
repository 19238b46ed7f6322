/*
 * Creates the color policy for a plot view from a plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotColorPolicyBuilder : IQueryInterface
    {
        IPlotColorPolicy _buildPlotColorPolicy(IPlotView plotView, IConfigPluginOption pluginOption);
    }
}
