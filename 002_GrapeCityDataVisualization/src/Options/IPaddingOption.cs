namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// padding option.
    /// </summary>
    public interface IPaddingOption : IOption
    {
        /// <summary>
        /// the padding for left.
        /// </summary>
        IValueOption left { get; set; }
        /// <summary>
        /// the padding for top.
        /// </summary>
        IValueOption top { get; set; }
        /// <summary>
        /// the padding for right.
        /// </summary>
        IValueOption right { get; set; }
        /// <summary>
        /// the padding for bottom.
        /// </summary>
        IValueOption bottom { get; set; }
    }
}
