namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// size option.
    /// </summary>
    public interface ISizeOption : IOption
    {
        /// <summary>
        /// the width value.
        /// </summary>
        IValueOption width { get; set; }
        /// <summary>
        /// the height value.
        /// </summary>
        IValueOption height { get; set; }
    }
}
