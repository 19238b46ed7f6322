namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// rankflow plot's configuration.
    /// </summary>
    public interface IRankflowPlotConfigOption : IPlotConfigOption
    {
        /// <summary>
        /// rankflow's option.
        /// </summary>
        IRankflowOption rankflow { get; set; }
    }
}
