/*
 * Lists what an annotation attaches to: a data point, plot coordinates or client coordinates.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum AnnotationAttachment
    {
        DataPoint,//'dataPoint',
        PlotCoordinate,//'plotCoordinate',
        ClientCoordinate,//'clientCoordinate',
    }
}
