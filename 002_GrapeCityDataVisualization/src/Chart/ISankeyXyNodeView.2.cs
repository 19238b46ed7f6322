/*
 * A Cartesian Sankey node: a rectangle view that keeps its incoming and outgoing flows and is laid
 * out into a given rectangle with a render and context.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyXyNodeView : ISankeyNodeView, IView, IQueryInterface, IHoverView, IAdornerSelectingView,
        ISelectingView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor,
        IRectangleView
    {
        List<ISankeyXyFlowView> _incomes { get; }
        List<ISankeyXyFlowView> _outcomes { get; }

        ISankeyXyPlotView _sankeyPlotView();
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }
}
