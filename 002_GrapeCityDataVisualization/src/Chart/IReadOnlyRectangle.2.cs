/*
 * Read-only rectangle with its edges and size, plus a point containment test and an intersection
 * test against an IRectangle.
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
        bool contains(IPoint point);
        bool intersectsWith(IRectangle other);
    }

}
