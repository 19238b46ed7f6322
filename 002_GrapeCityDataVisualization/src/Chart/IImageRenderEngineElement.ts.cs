/*
 * Render engine element that places an image in a left, top, width and height box, with a settable
 * nullable opacity.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IImageRenderEngineElement : IRenderEngineElement
    {
        IImageInfo image { get; }
        double left { get; }
        double top { get; }
        double width { get; }
        double height { get; }
        double? opacity { get; set; }
    }
}
