/*
 * SVG arc path command. Under SVG path syntax the two flags are 0 or 1, and x and y give the end
 * point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISvgArcPathCommand:IArcPathCommand, IPathCommand
    {
        int largeArcFlag { get; }
        int sweepFlag { get; }
        double x { get; }
        double y { get; }
    }
}
