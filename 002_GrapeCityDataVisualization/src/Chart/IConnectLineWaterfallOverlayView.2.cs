/*
 * Declares a cartesian overlay view for waterfall connector lines that supplies its default style.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IConnectLineWaterfallOverlayView : ICartesianOverlayView
    {
        IStyle _getDefaultStyle();
    }
}
