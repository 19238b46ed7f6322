namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// polynomial trendline overlay option.
    /// </summary>
    public interface IPolynomialTrendlineOverlayOption : ITrendlineOverlayOption
    {
        /// <summary>
        /// The order (maximum power) of the polynomial for the trendline.
        /// </summary>
        double order { get; set; }

        /// <summary>
        /// The value of y at the point that the best fit curve crosses the y-axis.
        /// </summary>
        double? intercept { get; set; }

        /// <summary>
        /// Forecast options.
        /// </summary>
        ITrendlineForecastOption forecast { get; set; }
    }
}
