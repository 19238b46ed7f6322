/*
 * A flow in a radial Sankey plot, joining a source radial node to a target radial node. It has the
 * usual point-view roles, such as hover, selection, legend, conditional formatting and animation.
 * It is also its own ISankeyRadialFlowGraphicsShape, so it reports its polar geometry directly,
 * along with its layout rectangle and owning plot view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialFlowView : ISankeyFlowView, IPointView, IView, IQueryInterface, IHoverView,
     IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView,
     ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView,
     ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel,
     IModel, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption,
     IGraphicsShapeView, ISankeyRadialFlowGraphicsShape
    {
        ISankeyRadialNodeView _source { get; }
        ISankeyRadialNodeView _target { get; }

        ISankeyRadialPlotView _sankeyPlotView();
        _RectangleShape _getLayoutShape();
    }
}
