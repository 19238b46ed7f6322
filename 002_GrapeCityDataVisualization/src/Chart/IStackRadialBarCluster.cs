/*
 * Radial stack geometry: start angle, sweep, radius, inner radius and center, plus a mapping from
 * an angle and radius to a point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStackRadialBarCluster : IStackClusterView
    {
        double _startAngle();

        double _sweep();

        double _radius();

        double _innerRadius();

        IPoint _center();

        IPoint _getPointCoordOnStackRadialBarCluster(double pointAngle, double pointRadius);
    }
}
