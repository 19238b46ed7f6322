/*
 * Rectangular view with a logical size and scroll offsets; whether scrolling is possible is
 * reported by _canScroll.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface IScrollableView:IView, IRectangleView, IRectangleLayoutView
    {
        bool _canScroll();
        ISize _getLogicSize();
        double _getScrollX();
        double _getScrollY();
        void _scrollTo(double x, double y);
    }
}
