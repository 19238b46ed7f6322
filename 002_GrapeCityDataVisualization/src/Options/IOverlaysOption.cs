namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// The overlays option of a plot.
    /// </summary>
    public interface IOverlaysOption : IOption
    {
    }
}
