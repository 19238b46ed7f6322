namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A point of a funnel plot, drawn as a funnel piece.
    /// </summary>
    public interface IFunnelPointView : IBarCartesianPointView, IFunnelGraphicsShape, IWithSwapAxes
    {
    }
}
