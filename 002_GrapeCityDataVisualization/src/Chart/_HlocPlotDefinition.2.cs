/*
 * Plot definition for HLOC plots, built on the stock plot definition with a stock legend symbol
 * builder, which creates an HLOC plot view over the plot data when a view is requested.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPlotDefinition<TOwner> : _BaseStockPlotDefinition<TOwner>, IHlocPlotDefinition
    where TOwner : class, ILayoutDefinition
    {
        public _HlocPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option) : base(layoutDefinition, schema, option, new _StockLegendSymbolViewBuilder())
        {
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // Because of the `as` cast, plot data that is not cartesian reaches the view as null.
            return new _HlocPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
        }
    }
}
