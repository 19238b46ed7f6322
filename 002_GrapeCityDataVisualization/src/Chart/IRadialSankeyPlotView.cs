/*
 * Sankey plot view for a radial layout. It lists its radial flow views and node views, returns its
 * radial plot definition and radial coordinate system view, and gives a list of _RectangleShape
 * layout shapes.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialSankeyPlotView : ISankeyPlotView
    {
        List<ISankeyRadialFlowView> _flowViews { get; }
        List<ISankeyRadialNodeView> _nodeViews { get; }
        ISankeyRadialPlotDefinition _getSankeyRadialPlotDefinition();
        ISankeyRadialCoordinateSystemView _getSankeyRadialCoordinateSystemView();
        List<_RectangleShape> _getLayoutShapes();
    }
}
