namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A bar point of a cartesian funnel plot; its top corners join it to the piece above.
    /// </summary>
    public interface IFunnelCartesianPointView : IBarCartesianPointView
    {
        IPoint _getTopLeft();
        IPoint _getTopRight();
    }
}
