/*
 * A policy decides, for each hierarchical point view, whether to filter it and which value its
 * layout uses; a builder creates the policy from a plot view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPointViewLayoutPolicy
    {
        bool _shouldFilter(IHierarchicalPointView pointView);

        double _getLayoutVisualValue(IHierarchicalPointView pointView);
    }

    public interface IHierarchicalPointViewLayoutPolicyBuilder : IQueryInterface
    {
        IHierarchicalPointViewLayoutPolicy _buildHierarchicalPointViewLayoutPolicy(IPlotView plotView);
    }
}
