/*
 * Hierarchical plot definition that exposes the tree map header policy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITreeMapPlotDefinition : IHierarchicalPlotDefinition
    {
        ITreeMapHeaderPolicy _getHeaderPolicy();
    }
}
