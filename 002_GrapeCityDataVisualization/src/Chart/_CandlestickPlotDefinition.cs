/*
 * Plot definition for candlestick plots. It hands the layout definition, schema and option to the
 * stock-plot base, and when a view is needed it builds a candlestick plot view over cartesian plot
 * data.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.CoordinateSystems;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPlotDefinition<TOwner> : _BaseStockPlotDefinition<TOwner>
        where TOwner : class, ILayoutDefinition
    {
        public _CandlestickPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option) : base(layoutDefinition, schema, option, null)
        {

        }
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // The as cast turns plot data that is not ICartesianPlotData into null for the view.
            return new _CandlestickPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
        }
    }
}
