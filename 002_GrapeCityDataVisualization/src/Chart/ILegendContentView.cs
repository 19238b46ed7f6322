/*
 * The scrollable, hit-testable content area of a legend. It links to its legend view, can enlarge
 * (returning a size) and restore, tests for intersection with a rotated rectangle, and reports its
 * orientation.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendContentView : IView,
        IScrollableView,
        IRectangleView,
        IRectangleLayoutView,
        IRectangleViewMetrics,
        IViewWithHitTest
    {
        ILegendView _legendView();

        ISize _enlarge();

        void _restore();

        bool _intersectWith(_RectangleShape rotatedRectangle);

        Orientation _orientation();
    }
}
