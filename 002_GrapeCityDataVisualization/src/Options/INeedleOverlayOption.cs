namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// needle overlay option.
    /// </summary>
    public interface INeedleOverlayOption : ILineOverlayOption
    {
        /// <summary>
        /// The width of the needle, specified in pixels.
        /// </summary>
        double width { get; set; }

        /// <summary>
        /// The end offset of the who needle, in proportion of the length of the needle.
        /// </summary>
        double endOffset { get; set; }
    }
}
