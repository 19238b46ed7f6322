/*
 * Root of hierarchical point data: a tree node and a grouping over data values that can reach its
 * hierarchical plot data.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRootHierarchicalPointData : IBaseHierarchicalPointData, ITreeNode<IBaseHierarchicalPointData>, IGrouping<DataValueType>
    {
        IHierarchicalPlotData _plot();
    }
}
