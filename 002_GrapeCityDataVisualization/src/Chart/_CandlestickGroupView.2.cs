/*
 * Groups candlestick series under a cartesian plot view; its one override builds a
 * _CandlestickSeriesView bound to this group for each series data and ignores the index.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickGroupView : _BaseCartesianGroupView<ICartesianPlotView, ICartesianSeriesView>
    {
        public _CandlestickGroupView(ICartesianPlotView ownerView, ICartesianGroupData dataModel) : base(ownerView, dataModel)
        {
        }

        protected override ICartesianSeriesView _createCartesianSeriesView(
            ICartesianSeriesData data, int index)
        {
            return new _CandlestickSeriesView(this, data);
        }
    }
}
