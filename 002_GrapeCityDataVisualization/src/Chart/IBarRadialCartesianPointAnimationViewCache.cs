/*
 * Declares a cache for animating a radial bar point. It holds a center, radius, inner radius,
 * start angle and sweep angle, each with a getter and setter.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarRadialCartesianPointAnimationViewCache : ICartesianPointAnimationViewCache
    {
        IPoint _getCenter();

        void _setCenter(IPoint value);

        double _getRadius();

        void _setRadius(double value);

        double _getInnerRadius();

        void _setInnerRadius(double value);

        double _getStartAngle();

        void _setStartAngle(double value);

        double _getSweepAngle();

        void _setSweepAngle(double value);
    }
}
