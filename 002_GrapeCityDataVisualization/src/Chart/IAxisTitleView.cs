/*
 * Declares an axis title view that measures against a suggested size, lays out into a rectangle,
 * and exposes its rectangle and rotated rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisTitleView : IView,
        IAxisTitleModel,
        ILabelView,
        IHoverView
    {
        IRectangle _rectangle();

        void _layout(IRender render, IRectangle rectangle, IRenderContext context);

        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);

        _RectangleShape _rotatedRectangle();
    }
}
