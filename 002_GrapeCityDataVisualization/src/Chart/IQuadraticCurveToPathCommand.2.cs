/*
 * Quadratic curve path command with one control point and an end point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IQuadraticCurveToPathCommand : IPathCommand
    {
        double cpx { get; }
        double cpy { get; }
        double x { get; }
        double y { get; }
    }
}
