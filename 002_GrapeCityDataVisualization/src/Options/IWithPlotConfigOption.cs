namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Implemented by definitions that carry the plot configuration option they belong to.
    /// </summary>
    public interface IWithPlotConfigOption
    {
        IPlotConfigOption _getPlotConfigOption();
    }
}
