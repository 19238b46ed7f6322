namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A parallel plot laid out around a center (radar-like).
    /// </summary>
    public interface IRadialParallelPlotView : IParallelPlotView
    {
    }
}
