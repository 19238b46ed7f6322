/*
 * Radial sankey flow view that is also its own flow graphics shape. It links to its radial source
 * and target node views and its radial plot view, and returns a separate _RectangleShape from
 * _getLayoutShape.
 */
using GrapeCity.DataVisualization.Geometric;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialFlowView : ISankeyFlowView, IGraphicsShapeView, ISankeyRadialFlowGraphicsShape
    {
        ISankeyRadialNodeView _source { get; }

        ISankeyRadialNodeView _target { get; }

        IRadialSankeyPlotView _sankeyPlotView();

        /// <summary>
        /// 获取Shape，用于布局。
        /// </summary>
        /// <returns></returns>
        _RectangleShape _getLayoutShape();
    }
}
