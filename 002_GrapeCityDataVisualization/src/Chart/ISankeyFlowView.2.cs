/*
 * A sankey flow view linking to its plot and to source and target node views. It can be turned
 * into an ISankeyFlowModel and joins hover, selection, legend, conditional formatting, animation
 * and style contracts. _weight is nullable, while _getShowWeight returns a plain double, and
 * _color is settable.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyFlowView :
        IPointView,
        IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView,
        ISupportConditionalFormattingRuleView,
        ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView,
        ISupportConditionalFormattingRuleActionPropertyAccessor,
        IAnimationView,
        IViewModel,
        IWithDataPointStyleOption,
        IWithSelectedStyleOption,
        IWithUnselectedStyleOption
    {

        double? _weight { get; }

        ISankeyPlotView _getSankeyPlotView();

        ISankeyNodeView _getSourceNodeView();
        ISankeyNodeView _getTargetNodeView();

        ISankeyFlowModel _toSankeyFlowModel();

        IColor _color { get; set; }

        int _getIndex();

        double _getShowWeight();
    }
}
