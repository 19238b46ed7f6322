/*
 * Rankflow label view that can be measured against a suggested size and laid out into a rectangle;
 * it exposes its text view and text option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRankflowLabelView :
        IOverlapLabelView, ILabelView, IView, IQueryInterface, IViewWithHitTest
    {
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);

        ITextView _getTextView();

        Options.IRankflowPlotConfigTextOption _getTextOption();

    }
}
