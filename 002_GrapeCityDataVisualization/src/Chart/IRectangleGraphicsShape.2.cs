/*
 * Graphics shape read as a rectangle through getters for edges, center, width and height, and
 * updatable through IUpdateRectangleGraphicsShape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleGraphicsShape : IGraphicsShape, IUpdateRectangleGraphicsShape
    {
        double _getLeft();
        double _getRight();
        double _getTop();
        double _getBottom();
        IPoint _getCenter();
        double _getWidth();
        double _getHeight();
    }
}
