/*
 * Describes a Sankey plot view that exposes its flow and node views as get-only list properties,
 * with accessors for its Sankey definition and its source and target node lists.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IXySankeyPlotView : ISankeyPlotView, IPlotView
    {
        List<ISankeyXyFlowView> _flowViews { get; }
        List<ISankeyXyNodeView> _nodeViews { get; }
        ISankeyXyPlotDefinition _getSankeyXyPlotDefinition();
        List<ISankeyXyNodeView> _getSourceNodeViews();
        List<ISankeyXyNodeView> _getTargetNodeViews();
    }
}
