/*
 * Ellipse element in the render engine with fixed center and radii and settable fill, stroke,
 * opacities, stroke width, dash pattern and stroke scaling; the nullable settings may stay unset.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IEllipseRenderEngineElement : IRenderEngineElement
    {
        double cx { get; }
        double cy { get; }
        double rx { get; }
        double ry { get; }
        double? fillOpacity { get; set; }
        IColor fill { get; set; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
    }
}
