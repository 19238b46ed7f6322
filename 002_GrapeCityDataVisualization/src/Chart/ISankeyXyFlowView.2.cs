/*
 * A flow in a Cartesian Sankey plot, running from a source XY node to a target XY node. It carries
 * the usual point-view roles and acts as its own ISankeyXyFlowGraphicsShape, so its geometry is
 * read and set on the view itself.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyXyFlowView : ISankeyFlowView, IPointView, IView, IQueryInterface, IHoverView,
        IAdornerSelectingView, ISelectingView, IIdentityView,
        ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView,
        ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel,
        IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption,
        IGraphicsShapeView, ISankeyXyFlowGraphicsShape
    {
        ISankeyXyNodeView _source { get; }
        ISankeyXyNodeView _target { get; }

        ISankeyXyPlotView _sankeyPlotView();
    }
}
