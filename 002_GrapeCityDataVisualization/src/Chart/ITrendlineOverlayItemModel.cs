/*
 * Overlay item model naming the series its trendline belongs to.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITrendlineOverlayItemModel : IOverlayItemModel
    {
        string seriesName { get; }
    }
}
