/*
 * Render engine element that can parent other elements and has a settable width and height.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISurfaceRenderEngineElement:IRenderEngineElementParent,IRenderEngineElement
    {
        double width { get; set; }
        double height { get; set; }
    }
}
