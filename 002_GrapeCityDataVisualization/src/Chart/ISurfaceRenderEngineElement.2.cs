/*
 * Render engine element that is also an element parent, with settable width and height.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISurfaceRenderEngineElement : IRenderEngineElementParent, IRenderEngineElement
    {
        double width { get; set; }
        double height { get; set; }
    }
}
