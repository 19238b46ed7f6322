/*
 * Builds a point visibility policy for a plot view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointVisibilityPolicyBuilder : IQueryInterface
    {
        IPointVisibilityPolicy _buildPointVisibilityPolicy(IPlotView plotView);
    }

    
}
