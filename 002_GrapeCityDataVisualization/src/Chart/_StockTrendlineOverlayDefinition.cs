/*
 * Defines a trendline overlay that builds a view only for stock plots; for any other plot view
 * _buildOverlayView returns null, so no overlay appears.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _StockTrendlineOverlayDefinition : _TrendlineDefinition
    {
        public _StockTrendlineOverlayDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.ITrendlineOverlayOption option) : base(plotDefinition, option) { }
        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            if (plotView is IStockPlotView)
            {
                return new _StockTrendlineOverlayView(plotView as IStockPlotView, this);
            }
            return null;
        }
    }
}
