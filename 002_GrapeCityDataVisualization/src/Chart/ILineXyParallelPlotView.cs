namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A parallel plot on x/y axes drawn with lines.
    /// </summary>
    public interface ILineXyParallelPlotView : IXyParallelPlotView
    {
    }
}
