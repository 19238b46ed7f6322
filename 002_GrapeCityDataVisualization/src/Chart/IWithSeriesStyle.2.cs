/*
 * Declares access to a series style option, an internal data point style option and the series
 * color.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithSeriesStyle
    {
        GrapeCity.DataVisualization.Options.ISeriesStyleOption _getSeriesStyleOption();
        GrapeCity.DataVisualization.Options.IDataPointStyleOption _getInternalSeriesStyleOption();
        IColor _getSeriesColor();
    }
}
