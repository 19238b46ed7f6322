namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A point of a candlestick plot.
    /// </summary>
    public interface ICandlestickPointView : IStockPointView, ICandlestickGraphicsShape
    {
    }
}
