namespace GrapeCity.DataVisualization.Chart
{
  /// <summary>
  /// Represents the view for HLOC chart series.
  /// </summary>
  public class _HlocSeriesView : _BaseCartesianSeriesView<ICartesianGroupView, IHlocPointView>
  {
    /// <summary>
    ///  Constructor of High-low-open-close(HLOC) stock chart(Including "OHLC" and "Candlestick" type).
    /// </summary>
    /// <param name="ownerView">Group view holds the point view.</param>
    /// <param name="dataModel">Data model of the series view.</param>
    public _HlocSeriesView(ICartesianGroupView ownerView, ICartesianSeriesData dataModel) : base(ownerView, dataModel)
    {
    }

    protected override IHlocPointView _createCartesianPointView(ICartesianSeriesView seriesView, ICartesianPointData data)
    {
      return new _HlocPointView(seriesView, data as IStockValuePointData, seriesView._getCartesianPointViews().Count, null);
    }
  }
}
