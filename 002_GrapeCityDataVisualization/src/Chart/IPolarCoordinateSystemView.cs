/*
 * Polar coordinate system view with a radius and a center. It converts between points and polar
 * values, and it normalizes or adjusts radians.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolarCoordinateSystemView : ICoordinateSystemView
    {
        double _getRadius();

        IPoint _getCenter();

        IPoint _toPoint(IPolarCoordinateValue polarCoordinateValue);

        IPolarCoordinateValue _toPolar(IPoint point);

        double _normalizeRadian(double value);

        IPolarCoordinateValue _adjustPolarCoordinateRadian(IPolarCoordinateValue polarCoordinateValue);

    }
}
