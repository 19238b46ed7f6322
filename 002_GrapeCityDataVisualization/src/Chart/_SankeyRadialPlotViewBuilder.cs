namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plot view builder of type ISankeyRadialPlot.
    /// </summary>
    public class _SankeyRadialPlotViewBuilder : IPlotViewBuilder
    {
        public static readonly _SankeyRadialPlotViewBuilder _defaultBuilder = new _SankeyRadialPlotViewBuilder();

        /// <summary>
        /// Build plot view of type ISankeyRadialPlot.
        /// </summary>
        /// <param name="layoutView">The layout view.</param>
        /// <param name="plotDefinition">The plot definition.</param>
        /// <param name="plotData">The plot data model.</param>
        /// <returns><see cref="IPlotView"/> instance or null if <paramref name="plotDefinition"/> is not <see cref="ISankeyRadialPlotDefinition"/> instance.</returns>
        public IPlotView _buildPlotView(IPlotListLayoutView layoutView, IPlotDefinition plotDefinition, IPlotDataModel plotData)
        {
            if (plotDefinition is ISankeyPlotDefinition)
            {
                if (plotDefinition is ISankeyRadialPlotDefinition)
                {
                    var pd = plotDefinition as ISankeyRadialPlotDefinition;
                    return new _SankeyRadialPlotView<IPlotListLayoutView>(
                        layoutView,
                        pd,
                        plotData as ISankeyPlotDataModel);
                }
            }
            return null;
        }

    }
}
