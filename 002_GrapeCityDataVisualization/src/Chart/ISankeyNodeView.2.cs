/*
 * Declares a Sankey node as the plot sees it. It carries a data value, a style builder, text and
 * tooltip options and a palette color. It also links back to the owning plot view and exposes a
 * weight, an index and a conversion to a node model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeView : IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, ISupportConditionalFormattingRuleView,ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        GrapeCity.DataVisualization.Options.DataValueType _value { get; }
        ISankeyNodeStyleBuilder _nodeStyleBuilder { get; }
        GrapeCity.DataVisualization.Options.IPlotConfigTextOption _textOption { get; }
        GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption _tooltipOption { get; }
        IColor _paletteColor { get; }

        ISankeyPlotView _getSankeyPlotView();
        double _weight();
        ISankeyNodeModel _toSankeyNodeModel();
        GrapeCity.DataVisualization.Options.IStyleOption _internalStyle();

        int _getIndex();
    }
}
