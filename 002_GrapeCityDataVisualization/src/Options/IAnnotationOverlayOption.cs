/*
 * Describes an annotation overlay by offset, style, label text, placement, position and a point
 * path string.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IAnnotationOverlayOption : IOverlayOption
    {
        string offset { get; set; }
        IStyleOption style { get; set; }
        string label { get; set; }
        Placement placement { get; set; }
        AnnotationPosition position { get; set; }
        string pointPath { get; set; }
    }
}
