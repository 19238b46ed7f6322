namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// An annotation overlay drawn on a cartesian plot.
    /// </summary>
    public interface IAnnotationCartesianOverlayView : IAnnotationOverlayView, ICartesianOverlayView
    {
    }
}
