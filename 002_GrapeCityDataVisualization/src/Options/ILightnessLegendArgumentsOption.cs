namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// lightness legend arguments option.
    /// </summary>
    public interface ILightnessLegendArgumentsOption : IOption
    {
        /// <summary>
        /// minimum lightness to be displayed.
        /// range in [0,100].
        /// </summary>
        double? minLightness { get; set; }

        /// <summary>
        /// maximum of lightness to be displayed.
        /// range in [0,100].
        /// </summary>
        double? maxLightness { get; set; }
    }
}
