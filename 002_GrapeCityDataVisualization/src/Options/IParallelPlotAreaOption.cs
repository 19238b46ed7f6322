namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// plot area option.
    /// </summary>
    public interface IParallelPlotAreaOption : IPlotAreaOption
    {
        /// <summary>
        /// configs for "parallel" coordinate system.
        /// </summary>
        IParallelConfigOption parallel { get; set; }
    }
}
