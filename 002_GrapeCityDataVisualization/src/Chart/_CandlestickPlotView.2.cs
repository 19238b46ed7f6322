/*
 * Candlestick plot view built on the stock plot base; it adds the data point, selected, unselected
 * and hover style option interfaces and overrides group creation so each cartesian group becomes a
 * _CandlestickGroupView owned by this plot.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPlotView<TOwnerView> :
        _BaseStockPlotView<TOwnerView>,
        ICandlestickPlotView,
        IWithDataPointStyleOption,
        IWithSelectedStyleOption,
        IWithUnselectedStyleOption,
        IWithHoverStyleOption
        where TOwnerView : IPlotListLayoutView
    {
        public _CandlestickPlotView(TOwnerView layoutView, ICandlestickPlotDefinition definition, ICartesianPlotData plotData) : base(layoutView, definition, plotData)
        {
        }

        protected override ICartesianGroupView _createCartesianGroupView(
            ICartesianGroupData data, int index)
        {
            // The index argument is unused, so every group gets the same kind of view.
            return new _CandlestickGroupView(this, data);
        }
    }
}
