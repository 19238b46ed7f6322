/*
 * Scrollable legend content that can enlarge and restore its size and test for intersection with a
 * rotated rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendContentView : IScrollableView
    {
        ILegendView _legendView();

        ISize _enlarge();
        void _restore();

        bool _intersectWith(_RectangleShape rotatedRectangle);
        Orientation _orientation();
    }
}
