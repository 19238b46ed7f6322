/*
 * Creates a plot view order policy for a given coordinate system view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotViewOrderPolicyBuilder : IQueryInterface
    {
        IPlotViewOrderPolicy _buildPlotViewOrderPolicy(ICoordinateSystemView coordinateSystemView);
    }
}
