namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The model of a layout (a pane of plots).
    /// </summary>
    public interface ILayoutModel : IViewModel
    {
    }
}
