/*
 * Radial Sankey plot view that owns lists of its flow views and node views. It gives access to the
 * radial definition, the hosting polar coordinate system and the rectangle layout shapes.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialPlotView : ISankeyPlotView, IPlotView, IView, IQueryInterface, IIdentityView,
        IViewModel, IModel, IWithLabelViewTraversal, IWithDataPointStyleOption, IWithSelectedStyleOption,
        IWithUnselectedStyleOption, IWithHoverStyleOption
    {
        List<ISankeyRadialFlowView> _flowViews { get; }
        List<ISankeyRadialNodeView> _nodeViews { get; }

        ISankeyRadialPlotDefinition _getSankeyRadialPlotDefinition();
        ISankeyRadialCoordinateSystemView _getSankeyRadialCoordinateSystemView();
        List<_RectangleShape> _getLayoutShapes();
    }
}
