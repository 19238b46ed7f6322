namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// legend item encoding option.
    /// </summary>
    public interface ILegendItemEncodingOption : IOption
    {
        /// <summary>
        /// the legend item's title.
        /// </summary>
        string title { get; set; }

        /// <summary>
        /// legend ruleType.
        /// </summary>
        string ruleType { get; set; }
    }
}
