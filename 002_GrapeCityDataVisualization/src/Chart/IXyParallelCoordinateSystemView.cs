namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A parallel coordinate system laid out along x or y (horizontal or vertical axes).
    /// </summary>
    public interface IXyParallelCoordinateSystemView : IParallelCoordinateSystemView
    {
    }
}
