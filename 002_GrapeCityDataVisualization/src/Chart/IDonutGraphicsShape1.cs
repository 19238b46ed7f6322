/*
 * Styled, clippable donut shape for the IGraphicsShape1 path: center point, outer and inner
 * radius, start and sweep angles.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDonutGraphicsShape1 : IGraphicsShape1, IWithStyle, IWithClipping
    {
        IPoint _getCenter();
        double _getRadius();
        double _getInnerRadius();
        double _getStartAngle();
        double _getSweepAngle();
    }
}
