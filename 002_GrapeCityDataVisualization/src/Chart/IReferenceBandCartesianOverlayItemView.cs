namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// An item of a reference band overlay on a cartesian plot.
    /// </summary>
    public interface IReferenceBandCartesianOverlayItemView : ICartesianOverlayItemView
    {
    }
}
