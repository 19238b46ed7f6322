/*
 * An overlay item that shows an image source, with an optional width, height and angle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public interface IImageOverlayItemModel : IOverlayItemModel
    {

        double? width { get; }
        double? height { get; }
        double? angle { get; }
        string source { get; }
    }
}
