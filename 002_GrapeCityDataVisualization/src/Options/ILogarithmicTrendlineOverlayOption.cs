namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// logarithmic trendline overlay option.
    /// </summary>
    public interface ILogarithmicTrendlineOverlayOption : ITrendlineOverlayOption
    {
        /// <summary>
        /// forecast option.
        /// </summary>
        ITrendlineForecastOption forecast { get; set; }
    }
}
