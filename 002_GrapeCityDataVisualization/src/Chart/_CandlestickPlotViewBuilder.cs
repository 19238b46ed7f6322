/*
 * Returns a candlestick plot view when the definition is a candlestick definition, otherwise null;
 * the plot data is cast with `as`, so non-cartesian data arrives as null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPlotViewBuilder : IPlotViewBuilder
    {
        public IPlotView _buildPlotView(IPlotListLayoutView layoutView, IPlotDefinition plotDefinition, IPlotDataModel plotData)
        {
            if (plotDefinition is ICandlestickPlotDefinition)
                return new _CandlestickPlotView<IPlotListLayoutView>(layoutView, plotDefinition as ICandlestickPlotDefinition, plotData as ICartesianPlotData);
            else
                return null;
        }
    }
}
