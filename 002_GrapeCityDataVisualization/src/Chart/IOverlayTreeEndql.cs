namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Traverse context of a walk over the overlay items of a plot.
    /// </summary>
    public interface IOverlayTreeEndql<TOverlayItemView> : ITraverseContext where TOverlayItemView : IOverlayItemView
    {
    }
}
