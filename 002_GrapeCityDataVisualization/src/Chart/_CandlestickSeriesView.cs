/*
 * Creates the point views for a candlestick series: each cartesian point becomes a candlestick
 * point view owned by this series.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickSeriesView<TOwnerView>: _BaseCartesianSeriesView<ICartesianPlotDefinition,TOwnerView,ICartesianSeriesData, ICandlestickPointView>
        where TOwnerView: class,ICartesianGroupView,IWithDefinition<ICartesianPlotDefinition>
    {
        public _CandlestickSeriesView(TOwnerView ownerView,ICartesianSeriesData data):base(ownerView,data)
        {
        }
        protected override ICandlestickPointView _createPointView(ICartesianPointData data)
        {
            // The existing point-view count becomes the new point's index, and data that is not
            // stock-value data reaches it as null.
            return new _CandlestickPointView<_CandlestickSeriesView<TOwnerView>>(this,data as IStockValuePointData,this._getPointViews().Count);
        }
    }
}
