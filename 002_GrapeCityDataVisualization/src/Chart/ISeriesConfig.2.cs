/*
 * Series settings: a read-only data point style and a settable color.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesConfig
    {
        GrapeCity.DataVisualization.Options.IDataPointStyleOption style { get; }
        IColor color { get; set; }
    }
}
