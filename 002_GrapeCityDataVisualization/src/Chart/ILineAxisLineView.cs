/*
 * An axis line view that exposes its rectangle, its clipping rectangle and its width.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineAxisLineView : IAxisLineView, IRectangleLayoutView
    {
        IRectangle _rectangle();
        IRectangle _getClippingRectangle();

        double _getWidth();
    }
}
