/*
 * Shape prototype with paired getters and setters for a start value and a radius.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadErrorBarPrototype : IShapePrototype
    {
        double _getStart();
        void _setStart(double value);

        double _getRadius();
        void _setRadius(double value);
    }
}
