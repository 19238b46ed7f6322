
/*
 * Links a candlestick plot's groups to their series. The group view passes its owner and data to
 * the cartesian base, and for each series data it is asked about it returns a candlestick series
 * view that it owns itself.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickGroupView<TOwnerView, TData> : _BaseCartesianGroupView<ICartesianPlotDefinition, TOwnerView, TData, ICartesianSeriesView>
        where TOwnerView : class, ICartesianPlotView, IWithDefinition<ICartesianPlotDefinition>
        where TData : class, ICartesianGroupData
    {
        public _CandlestickGroupView(TOwnerView ownerView, TData data) : base(ownerView, data)
        {

        }

        protected override ICartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            return new _CandlestickSeriesView<_CandlestickGroupView<TOwnerView, TData>>(this, data);
        }
    }
}
