/*
 * Exponential trendline with a nullable intercept and a forecast option.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IExponentialTrendlineOverlayOption : ITrendlineOverlayOption
    {
        double? intercept { get; set; }
        ITrendlineForecastOption forecast { get; set; }
    }
}
