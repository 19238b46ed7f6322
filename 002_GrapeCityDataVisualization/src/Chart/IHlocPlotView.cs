namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A high-low-open-close stock plot.
    /// </summary>
    public interface IHlocPlotView : IStockPlotView
    {
    }
}
