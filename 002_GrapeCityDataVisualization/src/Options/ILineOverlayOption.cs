namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// line overlay option.
    /// </summary>
    public interface ILineOverlayOption : IAnnotationOverlayOption
    {
        /// <summary>
        /// the start point of the reference line.
        /// </summary>
        string start { get; set; }

        /// <summary>
        /// the end point of the reference line.
        /// </summary>
        string end { get; set; }
    }
}
