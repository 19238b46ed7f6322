namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A point of a funnel plot drawn as a bar.
    /// </summary>
    public interface IBarFunnelPointView : IFunnelPointView
    {
    }
}
