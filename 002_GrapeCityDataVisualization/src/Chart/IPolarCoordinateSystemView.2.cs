/*
 * Polar coordinate system view with a radius and a center. It converts points to polar values and
 * back, normalizes radians, and adjusts the radian of a polar value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolarCoordinateSystemView:ICoordinateSystemView
    {
        double _getRadius();
        IPoint _getCenter();

        IPoint _toPoint(IPolarCoordinateValue polarCoordinateValue);

        IPolarCoordinateValue _toPolar(IPoint point);
        double _normalizeRadian(double value);
        IPolarCoordinateValue _adjustPolarCoordinateRadian(IPolarCoordinateValue polarCoordinateValue);
    }
}
