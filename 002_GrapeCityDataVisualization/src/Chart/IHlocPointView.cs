namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A point of a high-low-open-close plot.
    /// </summary>
    public interface IHlocPointView : IStockPointView, IHlocGraphicsShape
    {
    }
}
