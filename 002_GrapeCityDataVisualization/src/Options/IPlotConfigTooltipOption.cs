namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// configuration of the tooltip display text used in a plot.
    /// </summary>
    public interface IPlotConfigTooltipOption : IOption
    {
        /// <summary>
        /// text generate mode.
        /// </summary>
        string scope { get; set; }

        /// <summary>
        /// tooltip template.
        /// </summary>
        string template { get; set; }

        /// <summary>
        /// style of tooltip element.
        /// </summary>
        IStyleOption style { get; set; }

        /// <summary>
        /// textStyle of tooltip.
        /// </summary>
        ITextStyleOption textStyle { get; set; }
    }
}
