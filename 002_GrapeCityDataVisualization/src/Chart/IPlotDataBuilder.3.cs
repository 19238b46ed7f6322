namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Provide interface description for building plot data model.
    /// </summary>
    public interface IPlotDataBuilder
    {
        /// <summary>
        /// Build plot data model.
        /// </summary>
        /// <param name="plotDefinition">The plot definition.</param>
        /// <param name="dataSource">The data source.</param>
        /// <returns>Data plot model.</returns>
        IPlotDataModel _buildPlotData(IPlotDefinition plotDefinition, IDataSource dataSource);
    }
}
