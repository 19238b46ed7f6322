/*
 * Fourier trendline settings in which period is nullable while order is a plain int, together with
 * a forecast option.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IFourierTrendlineOverlayOption : ITrendlineOverlayOption
    {
        /// <summary>
        /// 周期
        /// </summary>
        int? period { get; set; }
        /// <summary>
        /// 序列
        /// </summary>
        int order { get; set; }
        ITrendlineForecastOption forecast { get; set; }
    }
}
