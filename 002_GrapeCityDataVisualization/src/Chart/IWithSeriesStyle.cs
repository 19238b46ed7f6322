using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithSeriesStyle
    {
        /// <summary>
        /// The series style option and the internal data point style option are fetched separately.
        /// </summary>
        ISeriesStyleOption _getSeriesStyleOption();

        IDataPointStyleOption _getInternalSeriesStyleOption();
        
        //auto color for series.order follows [series option | color policy | plot area's color option]
        IColor _getSeriesColor();
    }
}
