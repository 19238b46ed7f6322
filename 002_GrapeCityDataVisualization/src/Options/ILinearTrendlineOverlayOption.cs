namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// linear trendline overlay option.
    /// </summary>
    public interface ILinearTrendlineOverlayOption : ITrendlineOverlayOption
    {
        /// <summary>
        /// The value of y at the point that the best fit line crosses the y-axis.
        /// </summary>
        double? intercept { get; set; }

        /// <summary>
        /// forecast option.
        /// </summary>
        ITrendlineForecastOption forecast { get; set; }
    }
}
