/*
 * Series view that combines hit testing, hover, selection, identity, conditional formatting and
 * style option contracts. It reaches its plot view, counts, traverses and searches its point
 * views, and lays out into a rectangle. It also carries the series color, a legend filter flag,
 * its series style option and a detail value.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesView : IView, IModelView, IViewWithHitTest, IViewModel, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption
    {
        IPlotView _getPlotView();

        int _getPointViewCount();

        IRectangle _rectangle();

        bool _isFiltered();

        void _traversePointView(ITraverseCallback<IPointView> callback);

        IPointView _findPointView(PredicateCallback<IPointView> callback);

        void _layout(IRender render, IRectangle rectangle, IRenderContext context);

        IColor _getSeriesColor();

        void _setSeriesColor(IColor value);

        bool _legendFiltered { get; set; }

        ISeriesStyleOption _getSeriesStyleOption();

        IDetailValue _getDetailValue();

        IDataPointStyleOption _getInternalSeriesStyleOption();

    }
}
