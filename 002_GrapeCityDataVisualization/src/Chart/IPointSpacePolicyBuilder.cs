/*
 * Creates the point space policy for a plot view from a plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointSpacePolicyBuilder : IQueryInterface
    {
        IPointSpacePolicy _buildPointSpacePolicy(IPlotView plotView, IConfigPluginOption option);
    }
}
