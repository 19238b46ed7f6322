namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// merge legend type option.
    /// </summary>
    public interface IMergeLegendTypeOption : IOption
    {
        /// <summary>
        /// plot name.
        /// </summary>
        string plotName { get; set; }

        /// <summary>
        /// legend type.
        /// </summary>
        LegendType? type { get; set; }
    }
}
