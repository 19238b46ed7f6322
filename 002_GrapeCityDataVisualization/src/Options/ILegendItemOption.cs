namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// legend item option.
    /// </summary>
    public interface ILegendItemOption : IOption
    {
        /// <summary>
        /// item value.
        /// </summary>
        string text { get; set; }
        /// <summary>
        /// item style.
        /// </summary>
        ITextStyleOption textStyle { get; set; }
    }
}
