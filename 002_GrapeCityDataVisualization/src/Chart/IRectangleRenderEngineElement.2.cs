/*
 * Render element for a rectangle: read-only geometry, with fill, stroke, their opacities, stroke
 * width, dash array and stroke scaling as settable values, the nullable ones able to stay unset.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleRenderEngineElement : IRenderEngineElement
    {
        double left { get; }
        double top { get; }
        double width { get; }
        double height { get; }
        double? fillOpacity { get; set; }
        IColor fill { get; set; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
    }
}
