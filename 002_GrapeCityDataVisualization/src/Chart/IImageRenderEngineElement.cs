/*
 * A render element that places an image in a box given by left, top, width and height, with an
 * optional opacity that can be set.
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
