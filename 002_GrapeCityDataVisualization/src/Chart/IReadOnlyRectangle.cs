/*
 * Read-only rectangle contract that exposes its edges, size and center, and tests whether it
 * contains a point or intersects another rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IReadOnlyRectangle
    {
        double left { get; }
        double top { get; }
        double width { get; }
        double height { get; }
        double right { get; }
        double bottom { get; }
        IPoint center { get; }

        bool contains(IPoint point);

        bool intersectsWith(IRectangle other);
    }
}
