namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A radial parallel plot drawn with lines.
    /// </summary>
    public interface ILineRadialParallelPlotView : IRadialParallelPlotView
    {
    }
}
