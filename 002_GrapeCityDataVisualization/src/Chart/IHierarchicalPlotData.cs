/*
 * Plot data for hierarchical plots, giving its hierarchical plot definition and root point data.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPlotData : IPlotData, IQueryInterface
    {
        IHierarchicalPlotDefinition _getHierarchicalPlotDefinition();
        IRootHierarchicalPointData _getRootPointData();
    }
}
