/*
 * Render engine element for a rectangle with fixed position and size but settable fill, stroke,
 * opacities, stroke width, dash pattern and stroke scaling; every settable member except fill and
 * stroke is nullable.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleRenderEngineElement:IRenderEngineElement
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
