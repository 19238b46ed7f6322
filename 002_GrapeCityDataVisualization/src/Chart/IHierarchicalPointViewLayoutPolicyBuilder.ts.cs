/*
 * Queryable factory that builds the hierarchical point view layout policy for a plot view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPointViewLayoutPolicyBuilder : IQueryInterface
    {
        IHierarchicalPointViewLayoutPolicy _buildHierarchicalPointViewLayoutPolicy(IPlotView plotView);
    }
}
