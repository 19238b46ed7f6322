namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// backgroundColor's encoding option.
    /// </summary>
    public interface ILightnessEncodingOption : IEncodingOption
    {
        /// <summary>
        /// configure the aggregate type of the lightness encoding.
        /// </summary>
        Aggregate? aggregate { get; set; }
    }
}
