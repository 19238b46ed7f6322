/*
 * Decides which hierarchical point views are filtered out and the value each one uses for layout.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPointViewLayoutPolicy
    {
        bool _shouldFilter(IHierarchicalPointView pointView);
        double _getLayoutVisualValue(IHierarchicalPointView pointView);
    }
}
