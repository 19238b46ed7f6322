/*
 * Overlay item model with a width, a height and an optional angle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleOverlayItemModel : IOverlayItemModel
    {
        double width { get; }

        double height { get; }

        double? angle { get; }
    }
}
