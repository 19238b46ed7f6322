namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelPlotDataModel : IPlotDataModel
    {
        /// <summary>
        /// Returns array of series data models that display parallel.
        /// </summary>
        IParallelSeriesDataModel[] _getSeriesList();

        /// <summary>
        /// Returns array of category values that display parallel.
        /// </summary>
        IParallelCategoryValueModel[] _getCategoryValues();
    }
}
