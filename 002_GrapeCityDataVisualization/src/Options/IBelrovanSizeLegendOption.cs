namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// size option.
    /// </summary>
    public interface IBelrovanSizeLegendOption  : IOption
    {
        /// <summary>
        /// min size for the size legend.
        /// </summary>
        double minSize { get; set; }

        /// <summary>
        /// max size for the size legend.
        /// </summary>
        double maxSize { get; set; }
    }
}
