/*
 * Builds a plot color policy for a plot view from a config plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotColorPolicyBuilder : IQueryInterface
    {
        IPlotColorPolicy _buildPlotColorPolicy(IPlotView plotView, IConfigPluginOption pluginOption);
    }
}
