/*
 * Path command for a cubic curve: two control points, then an end point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICurveToPathCommand: IPathCommand
    {
        double cpx1 { get; }
        double cpy1 { get; }
        double cpx2 { get; }
        double cpy2 { get; }
        double x { get; }
        double y { get; }
    }
}
