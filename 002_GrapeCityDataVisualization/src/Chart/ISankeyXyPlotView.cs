/*
 * Cartesian Sankey plot view that owns its flow and node views and its XY definition. It also
 * returns the source node views and the target node views as separate lists.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyXyPlotView : ISankeyPlotView, IPlotView, IView, IQueryInterface, IIdentityView,
        IViewModel, IModel, IWithLabelViewTraversal, IWithDataPointStyleOption, IWithSelectedStyleOption,
        IWithUnselectedStyleOption, IWithHoverStyleOption
    {
        List<ISankeyXyFlowView> _flowViews { get; }
        List<ISankeyXyNodeView> _nodeViews { get; }

        ISankeyXyPlotDefinition _getSankeyXyPlotDefinition();

        List<ISankeyXyNodeView> _getSourceNodeViews();

        List<ISankeyXyNodeView> _getTargetNodeViews();
    }
}
