using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    // IXySankeyPlotView 直角坐标系桑基图视图接口
    public interface IXySankeyPlotView : ISankeyPlotView
    {
        // 获得视图元素流集合
        List<ISankeyXyFlowView> _flowViews { get; }
        // 获得视图元素节点集合
        List<ISankeyXyNodeView> _nodeViews { get; }
        // 获得直角坐系桑基图绘图区域接的定义
        ISankeyXyPlotDefinition _getSankeyXyPlotDefinition();
        // 获得视图源节点集合
        List<ISankeyXyNodeView> _getSourceNodeViews();
        // 获得视图目标节点集合
        List<ISankeyXyNodeView> _getTargetNodeViews();
    }
}
