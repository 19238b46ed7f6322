namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A point of a funnel plot, drawn as a funnel piece.
    /// </summary>
    public interface IFunnelPointView : IFunnelCartesianPointView, IFunnelGraphicsShape, IWithSwapAxes
    {
        // The corners and widths stand both in IFunnelCartesianPointView and in IFunnelGraphicsShape;
        // they are named once more here so calls on a funnel point view are not ambiguous.
        new IPoint _getTopLeft();
        new IPoint _getTopRight();
        new IPoint _getNeckLeft();
        new IPoint _getNeckRight();
        new IPoint _getBottomLeft();
        new IPoint _getBottomRight();
        new double _getTopWidth();
        new double _getNeckWidth();
        new double _getBottomWidth();
    }
}
