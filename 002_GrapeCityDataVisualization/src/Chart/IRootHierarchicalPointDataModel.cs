/*
 * Root point of a hierarchy, which also links back to its plot.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRootHierarchicalPointDataModel : IBaseHierarchicalPointDataModel
    {
        IHierarchicalPlotDataModel _plot();
    }
}
