namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plot view builder of type ISankeyXyPlot.
    /// </summary>
    public class _SankeyXyPlotViewBuilder : IPlotViewBuilder
    {
        public static readonly _SankeyXyPlotViewBuilder _defaultBuilder = new _SankeyXyPlotViewBuilder();

        /// <summary>
        /// Build plot view of type ISankeyPlot.
        /// </summary>
        /// <param name="layoutView">The layout view.</param>
        /// <param name="plotDefinition">The plot definition.</param>
        /// <param name="plotData">The plot data model.</param>
        /// <returns><see cref="IPlotView"/> instance or null if <paramref name="plotDefinition"/> is not <see cref="ISankeyPlotDefinition"/> instance.</returns>
        public IPlotView _buildPlotView(IPlotListLayoutView layoutView, IPlotDefinition plotDefinition, IPlotDataModel plotData)
        {
            if (plotDefinition is ISankeyPlotDefinition)
            {
                if (plotDefinition is ISankeyXyPlotDefinition)
                {
                    var pd = plotDefinition as ISankeyXyPlotDefinition;
                    return new _SankeyXyPlotView<IPlotListLayoutView>(
                        layoutView,
                        pd,
                        plotData as ISankeyPlotDataModel);
                }
            }
            return null;
        }

    }
}
