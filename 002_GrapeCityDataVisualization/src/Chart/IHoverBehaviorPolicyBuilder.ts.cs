/*
 * Queryable factory that builds the hover behavior policy for a plot definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface  IHoverBehaviorPolicyBuilder : IQueryInterface
    {
        IHoverBehaviorPolicy _buildHoverBehaviorPolicy(IPlotDefinition plotDefinition);
    }
}
