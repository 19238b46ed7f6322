/*
 * Declares a view that can report its clipping area as a rectangle.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewWithClippingRectangle : IView
    {
        IRectangle _getClippingRectangle();
    }
}
