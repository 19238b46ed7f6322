/*
 * Traversal context that also carries a settable rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITraverseContextForRectangle : ITraverseContext
    {
        IRectangle _rectangle { get; set; }
    }
}
