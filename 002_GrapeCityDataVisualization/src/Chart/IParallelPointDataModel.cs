namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelPointDataModel : IPointDataModel
    {
        /// <summary>
        /// Returns parallel category value.
        /// </summary>
        IParallelCategoryValueModel _getCategoryValue();

        /// <summary>
        /// Returns parallel dimension value.
        /// </summary>
        IDimensionValue _getValue();

        /// <summary>
        /// Returns parallel series.
        /// </summary>
        IParallelSeriesDataModel _getSeries();
    }
}
