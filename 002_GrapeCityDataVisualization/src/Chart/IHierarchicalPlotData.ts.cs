/*
 * Plot data for a hierarchical plot, exposing its definition and the root point data of the tree.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPlotData : IPlotData
    {
        IHierarchicalPlotDefinition _getHierarchicalPlotDefinition();
        IRootHierarchicalPointData _getRootPointData();
    }
}
