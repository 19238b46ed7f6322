/*
 * Radial stack cluster described by start angle, sweep, outer and inner radius and center. It maps
 * a point's angle and radius to coordinates.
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
