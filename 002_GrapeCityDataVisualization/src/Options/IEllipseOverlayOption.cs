/*
 * An annotation overlay shaped as an ellipse with a width, a height and an optional angle.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IEllipseOverlayOption : IAnnotationOverlayOption
    {
        double width { get; set; }
        double height { get; set; }
        double? angle { get; set; }
    }
}
