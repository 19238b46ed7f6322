namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents style option collection, use for UI and LIVE Designer.
    /// </summary>
    public interface ILabelStyleOption : ITextStyleOption
    {
        /// <summary>
        /// Specify the padding of the label(text part) area.
        /// </summary>
        IPaddingOption padding { get; set; }
    }
}
