/*
 * Donut graphics shape with a contains test, exposing its center as coordinates or a point, outer
 * and inner radius, and start and sweep angles.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDonutGraphicsShape : IGraphicsShape, IWithContains
    {
        double _getCenterX();
        double _getCenterY();
        IPoint _getCenter();
        double _getRadius();
        double _getInnerRadius();
        double _getStartAngle();
        double _getSweepAngle();
    }
}
