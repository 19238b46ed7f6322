namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// simple moving average trendline overlay option.
    /// </summary>
    public interface ISimpleMovingAverageTrendlineOverlayOption : ITrendlineOverlayOption
    {
        /// <summary>
        /// The number of periods to include when calculating the average.
        /// </summary>
        double? period { get; set; }
    }
}
