namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A funnel plot: a bar plot whose points are funnel pieces.
    /// </summary>
    public interface IFunnelPlotView : IBarCartesianPlotView
    {
    }
}
