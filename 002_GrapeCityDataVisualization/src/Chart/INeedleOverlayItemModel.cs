namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The model of a needle annotation overlay item.
    /// </summary>
    public interface INeedleOverlayItemModel : IOverlayItemModel
    {
    }
}
