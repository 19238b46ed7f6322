namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The scrollable view holding the axes of a parallel coordinate system.
    /// </summary>
    public interface IParallelAxesView : IScrollableView, IRectangleLayoutView
    {
    }
}
