/*
 * Sankey node placed in polar space. It keeps its incoming and outgoing radial flows, get and set
 * pairs for location, angular width and radial height, and a layout step, and it exposes a
 * rectangle layout shape.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISankeyRadialNodeView : ISankeyNodeView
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
        IRadialSankeyPlotView _sankeyPlotView();
        _RectangleShape _getLayoutShape();
    }
}
