/*
 * A point in a stock chart, shown as a rectangle view with the usual hover, selection, legend,
 * formatting, animation and proxy roles. It reaches its stock point data and exposes high, low,
 * open and close as nullable doubles, so any of them can be absent. _isAlternate returns a further
 * flag.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IStockPointView : ICartesianPointView, IPointView, IView, IQueryInterface, IHoverView,
        IAdornerSelectingView, ISelectingView, IIdentityView,
        ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView,
        ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel,
        IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption,
        IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy
    {
        IStockValuePointData _getStockValuePointDataModel();

        bool _isAlternate();

        double? high { get; }
        double? low { get; }
        double? open { get; }
        double? close { get; }

    }
}
