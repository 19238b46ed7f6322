/*
 * Cartesian plot view for candlestick plots, built on the stock plot base. It creates one
 * candlestick group view per group data, with itself as the owner, and uses a cartesian layout
 * policy as its default.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPlotView<TOwnerView> : _BaseStockPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ICartesianGroupView>
        where TOwnerView : class, IPlotListLayoutView
    {
        public _CandlestickPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData) : base(ownerView, definition, plotData)
        {
        }

        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _CandlestickGroupView<_CandlestickPlotView<TOwnerView>, ICartesianGroupData>(this, data);
        }

        protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
        {
            return new _CartesianPlotLayoutPolicy();
        }
    }
}
