/*
 * Waterfall connect line overlay with a default style.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IConnectLineWaterfallOverlayView : ICartesianOverlayView
    {
        IStyle _getDefaultStyle();
    }
}
