/*
 * Adds a nullable period to a cumulative moving average trendline.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface ICumulativeMovingAverageTrendlineOverlayOption : ITrendlineOverlayOption
    {
        double? period { get; set; }
    }
}
