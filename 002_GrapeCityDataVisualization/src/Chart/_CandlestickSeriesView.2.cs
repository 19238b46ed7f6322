/*
 * Creates candlestick point views for a cartesian series, giving each one its stock-value data and
 * its position among the series' point views.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickSeriesView : _BaseCartesianSeriesView<ICartesianGroupView, ICandlestickPointView>
    {
        public _CandlestickSeriesView(ICartesianGroupView ownerView, ICartesianSeriesData dataModel) : base(ownerView, dataModel)
        {
        }

        protected override ICandlestickPointView _createCartesianPointView(ICartesianSeriesView seriesView, ICartesianPointData data)
        {
            // The index is the number of point views the series already holds when this one is
            // made; the `as` cast passes null when the data is not stock-value data.
            return new _CandlestickPointView(seriesView, data as IStockValuePointData, seriesView._getCartesianPointViews().Count, null);
        }
    }
}
