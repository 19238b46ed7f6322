namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// power trendline overlay option.
    /// </summary>
    public interface IPowerTrendlineOverlayOption : ITrendlineOverlayOption
    {
        /// <summary>
        /// forecast option.
        /// </summary>
        ITrendlineForecastOption forecast { get; set; }
    }
}
