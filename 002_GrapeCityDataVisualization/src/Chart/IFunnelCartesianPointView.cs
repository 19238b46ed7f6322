namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A bar point of a cartesian funnel plot, drawn as a funnel piece given by its top, neck and
    /// bottom corners and widths.
    /// </summary>
    public interface IFunnelCartesianPointView : IBarCartesianPointView
    {
        IPoint _getTopLeft();
        IPoint _getTopRight();
        IPoint _getNeckLeft();
        IPoint _getNeckRight();
        IPoint _getBottomLeft();
        IPoint _getBottomRight();
        double _getTopWidth();
        double _getNeckWidth();
        double _getBottomWidth();
    }
}
