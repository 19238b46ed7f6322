namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A node of a rankflow plot: a parallel point drawn as a rectangle that the flow curves join.
    /// </summary>
    public interface IRankflowNodeView : IParallelPointView, IDataPointXyLocation, IRectangleViewMetrics, IBoundingRectangle, IRectangleGraphicsShape1
    {
    }
}
