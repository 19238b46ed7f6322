/*
 * Declares an overlay view on a Cartesian plot that supplies the style for bar lines.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarLineCartesianOverlayView : ICartesianOverlayView,
        IPlotAdditionView
    {
        IStyle _getBarLineStyle();
    }
}
