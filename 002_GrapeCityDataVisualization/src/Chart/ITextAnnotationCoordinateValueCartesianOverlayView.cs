/*
 * Annotation overlay view identified by a group name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ITextAnnotationCoordinateValueCartesianOverlayView
        : IAnnotationCartesianOverlayView
    {
        string _getGroupName();
    }
}
