/*
 * Declares a radial sankey plot view that exposes its flow views and node views, its radial plot
 * definition, its radial coordinate system view, and a list of rectangle shapes used for layout.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    // 径向桑基图绘图区域接口
    public interface IRadialSankeyPlotView : ISankeyPlotView
    {
        // 获得视图元素流集合
        List<ISankeyRadialFlowView> _flowViews { get; }
        // 获得视图元素节点集合
        List<ISankeyRadialNodeView> _nodeViews { get; }
        ISankeyRadialPlotDefinition _getSankeyRadialPlotDefinition();
        ISankeyRadialCoordinateSystemView _getSankeyRadialCoordinateSystemView();
        List<_RectangleShape> _getLayoutShapes();
    }
}
