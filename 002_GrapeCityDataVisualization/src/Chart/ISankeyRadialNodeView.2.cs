/*
 * A node in a radial Sankey plot. It keeps lists of its incoming and outgoing flows and has
 * settable polar geometry: location, angular width in radians and height in radius units. _layout
 * receives the render and render context, and _getLayoutShape returns its rectangle shape.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialNodeView : ISankeyNodeView, IView, IQueryInterface, IHoverView, IAdornerSelectingView,
        ISelectingView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        List<ISankeyRadialFlowView> _incomes { get; }
        List<ISankeyRadialFlowView> _outcomes { get; }

        IPolarCoordinateValue _getLocation();

        void _setLocation(IPolarCoordinateValue value);

        double _getWidthInRadian();

        void _setWidthInRadian(double value);

        double _getHeightInRadius();

        void _setHeightInRadius(double value);

        void _layout(IRender render, IRenderContext context);
        ISankeyRadialPlotView _sankeyPlotView();
        _RectangleShape _getLayoutShape();
    }
}
