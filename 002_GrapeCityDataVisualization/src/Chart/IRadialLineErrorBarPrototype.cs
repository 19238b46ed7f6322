/*
 * Shape prototype with a settable angle, read and written through getter and setter methods.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialLineErrorBarPrototype : IShapePrototype
    {
        double _getAngle();
        void _setAngle(double value);
    }
}
