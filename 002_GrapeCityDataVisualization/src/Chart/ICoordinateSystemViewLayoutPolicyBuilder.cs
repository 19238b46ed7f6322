/*
 * Builds a layout policy for a coordinate system view from one plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICoordinateSystemViewLayoutPolicyBuilder : IQueryInterface
    {
        ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, IConfigPluginOption option);
    }
}
