namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// margin option.
    /// </summary>
    public interface IMarginOption : IOption
    {
        /// <summary>
        /// The size of the margin on the left side.
        /// </summary>
        double left { get; set; }

        /// <summary>
        /// The size of the margin on the top side.
        /// </summary>
        double top { get; set; }

        /// <summary>
        /// The size of the margin on the right side.
        /// </summary>
        double right { get; set; }

        /// <summary>
        /// The size of the margin on the bottom side.
        /// </summary>
        double bottom { get; set; }
    }
}
