/*
 * Geometry tests for a shape: point inside, point on the stroke, and intersection with another
 * shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IShapeBehavior : IQueryInterface
    {
        bool _contains(IPoint point);

        bool _containsInStroke(IPoint point);

        bool _intersectsWith(IShape other);
    }
}
