/*
 * Ellipse graphics shape with a contains test, giving center coordinates and x and y radii.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IEllipseGraphicsShape : IGraphicsShape, IWithContains
    {
        double _getCenterX();
        double _getCenterY();

        double _getRadiusX();
        double _getRadiusY();
    }
}
