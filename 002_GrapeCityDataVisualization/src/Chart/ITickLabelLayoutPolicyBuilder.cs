/*
 * Builds the tick label layout policy for a given axis view from a plugin configuration option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITickLabelLayoutPolicyBuilder : IQueryInterface
    {
        ITickLabelLayoutPolicy _buildTickLabelLayoutPolicy(IAxisView axis, IConfigPluginOption option);
    }
}
