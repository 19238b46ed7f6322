/*
 * Overlay item model for an image, with a source and nullable width, height and angle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IImageOverlayItemModel : IOverlayItemModel
    {
        double? width { get; }
        double? height { get; }
        double? angle { get; }
        string source { get; }
    }
}
