/*
 * Declares a scrollable, hit-testable rectangle view that holds axis views, added one at a time
 * and cleared together.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxesView : IView,
        IScrollableView,
        IRectangleView,
        IRectangleLayoutView,
        IViewWithHitTest
    {
        void _add(IAxisView axisView);

        void _clear();
    }
}
