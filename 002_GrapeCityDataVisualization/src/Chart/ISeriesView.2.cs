/*
 * View of one series inside a plot, with a color, a rectangle and series styles. It has two
 * separate filter members: _isFiltered is read-only, while _legendFiltered can be set. Point views
 * are visited with a callback, and _layout places the series into a rectangle.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesView:IView, IQueryInterface,IHoverView,ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView,
        ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption
    {

        IColor color { get; set; }
        IRectangle _rectangle();

        IPlotView _getPlotView();

        bool _isFiltered();

        bool _legendFiltered { get; set; }

        void _traversePointView< TContext>(ITraverseCallbackWithContext<IPointView, TContext> callback, TContext context)
                where TContext : ITraverseContext;

        void _layout(IRender render, IRectangle rectangle, IRenderContext context);

        GrapeCity.DataVisualization.Options.ISeriesStyleOption _getSeriesStyle();

        IDetailValue _getDetailValue();
    }
}
