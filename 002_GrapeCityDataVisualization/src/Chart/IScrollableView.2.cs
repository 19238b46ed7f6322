/*
 * Rectangle view with a logical size and X and Y scroll offsets. _scrollTo sets both offsets at
 * once, and _canScroll tells whether scrolling applies.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IScrollableView : IRectangleView, IView, IQueryInterface, IRectangleLayoutView
    {
        bool _canScroll();

        ISize _getLogicSize();
    
        double _getScrollX();

        double _getScrollY();

        void _scrollTo(double x, double y);
    }
}
