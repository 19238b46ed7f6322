namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// moving Annual Total Trendline Overlay Option.
    /// </summary>
    public interface IMovingAnnualTotalTrendlineOverlayOption : ITrendlineOverlayOption
    {
        /// <summary>
        /// The period to be used in calculating moving annual total.
        /// </summary>
        double? period { get; set; }
    }
}
