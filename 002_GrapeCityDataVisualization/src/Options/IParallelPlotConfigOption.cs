namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// plot config option.
    /// </summary>
    public interface IParallelPlotConfigOption : IPlotConfigOption
    {
        /// <summary>
        /// specify parallel coordinate system's specific configuration for each plot element.
        /// </summary>
        IParallelOption parallel { get; set; }
    }
}
