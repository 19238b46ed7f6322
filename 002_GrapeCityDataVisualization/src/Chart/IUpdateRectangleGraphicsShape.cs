/*
 * Setters for the left, top, width and height of a rectangle shape, each taking a double.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IUpdateRectangleGraphicsShape
    {
        void _setLeft(double value);
        void _setTop(double value);
        void _setWidth(double value);
        void _setHeight(double value);
    }
}
