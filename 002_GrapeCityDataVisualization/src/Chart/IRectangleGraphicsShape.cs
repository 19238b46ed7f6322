/*
 * Graphics shape that reports its rectangle's edges, center, width and height through getters, and
 * supports containment checks and rectangle updates.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleGraphicsShape : IGraphicsShape,IWithContains, IUpdateRectangleGraphicsShape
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
