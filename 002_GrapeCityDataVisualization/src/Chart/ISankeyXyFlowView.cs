/*
 * A drawable Cartesian Sankey flow between a source node view and a target node view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISankeyXyFlowView: ISankeyFlowView, IGraphicsShapeView, ISankeyXyFlowGraphicsShape
    {
        ISankeyXyNodeView _source { get; }
        ISankeyXyNodeView _target { get; }
        IXySankeyPlotView _sankeyPlotView();
    }
}
