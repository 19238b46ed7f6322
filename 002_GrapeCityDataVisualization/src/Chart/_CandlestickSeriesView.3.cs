/*
 * Candlestick series view whose only own work is the factory that turns each cartesian point's
 * data into a candlestick point view owned by this series.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 蜡烛图序列试图
    /// </summary>
    public class _CandlestickSeriesView<TOwnerView> : _BaseCartesianSeriesView<ICartesianPlotDefinition, TOwnerView, ICartesianSeriesData, ICandlestickPointView>
        where TOwnerView : class, ICartesianGroupView, IWithDefinition<ICartesianPlotDefinition>
    {
        /// <summary>
        /// 蜡烛图序列试图
        /// </summary>
        /// <param name="ownerView"></param>
        /// <param name="data"></param>
        public _CandlestickSeriesView(
            TOwnerView ownerView,
            ICartesianSeriesData data) : base(ownerView, data)
        {

        }
        /// <summary>
        /// 创建蜡烛图数据点视图
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override ICandlestickPointView _createPointView(ICartesianPointData data)
        {
            // The as cast passes null for data that is not stock point data, and the count of
            // point views already held becomes the new point's index.
            return new _CandlestickPointView<_CandlestickSeriesView<TOwnerView>>(this, data as IStockValuePointData, _getPointViews().Count);
        }
    }
}
