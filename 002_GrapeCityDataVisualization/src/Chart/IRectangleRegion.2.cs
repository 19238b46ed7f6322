/*
 * Clipping region given by a rectangle's left, top, width and height.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleRegion : IClippingRegion
    {
        double left { get; }
        double top { get; }
        double width { get; }
        double height { get; }
    }
}
