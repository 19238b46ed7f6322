namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// An item of the overlay that joins the bars of a waterfall plot with lines.
    /// </summary>
    public interface IWaterfallConnectLineOverlayItemView : ICartesianOverlayItemView
    {
    }
}
