/*
 * Rectangular clipping region that exposes its left, top, width and height and supports
 * containment tests.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleRegion : IClippingRegion,IWithContains
    {
        double left { get; }
        double top { get; }
        double width { get; }
        double height { get; }

    }
}
