/*
 * Rectangular Cartesian Sankey node that tracks its incoming and outgoing flows and is laid out
 * into a given rectangle.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISankeyXyNodeView : ISankeyNodeView, IRectangleView
    {
        List<ISankeyXyFlowView> _incomes { get; }
        List<ISankeyXyFlowView> _outcomes { get; }
        IXySankeyPlotView _sankeyPlotView();
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }
}
