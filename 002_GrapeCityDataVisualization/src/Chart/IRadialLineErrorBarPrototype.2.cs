/*
 * Radial line error bar shape prototype with a get/set angle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialLineErrorBarPrototype : IShapePrototype
    {
        double _getAngle();
        void _setAngle(double value);
    }
}
