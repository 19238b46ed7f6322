namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A radial parallel plot drawn with filled areas.
    /// </summary>
    public interface IAreaRadialParallelPlotView : IRadialParallelPlotView
    {
    }
}
