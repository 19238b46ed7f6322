/*
 * Shape prototype for an error bar with get/set pairs for start and radius.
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
