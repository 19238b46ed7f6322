namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Provide interface description for building plot view model.
    /// </summary>
    public interface IPlotViewBuilder
    {
        /// <summary>
        /// Build plot view.
        /// </summary>
        /// <param name="layoutView">Layout view.</param>
        /// <param name="plotDefinition">The plot definition.</param>
        /// <param name="plotData">The plot data.</param>
        /// <returns>Plot view.</returns>
        IPlotView _buildPlotView(IPlotListLayoutView layoutView, IPlotDefinition plotDefinition, IPlotDataModel plotData);
    }
}
