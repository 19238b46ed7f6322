/*
 * Root of hierarchical point data, giving access to its plot data.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRootHierarchicalPointData : 
        IBaseHierarchicalPointData
    {
        IHierarchicalPlotData _plot();
    }
}
