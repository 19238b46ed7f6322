/*
 * Plot data model for hierarchical plots, exposing the plot's definition and its root point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPlotDataModel : IPlotDataModel
    {
        IHierarchicalPlotDefinition _hierarchicalPlotDefinition();

        IRootHierarchicalPointDataModel _root();
    }
}
