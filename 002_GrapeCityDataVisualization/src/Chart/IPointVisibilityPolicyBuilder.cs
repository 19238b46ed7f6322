/*
 * Creates the point visibility policy for a given plot view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointVisibilityPolicyBuilder : IQueryInterface
    {
        IPointVisibilityPolicy _buildPointVisibilityPolicy(IPlotView plotView);
    }
}
