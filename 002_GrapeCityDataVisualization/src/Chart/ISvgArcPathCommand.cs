/*
 * SVG arc path command with large-arc and sweep flags and an end point x, y.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISvgArcPathCommand: IArcPathCommand
    {
        int largeArcFlag { get; }

        int sweepFlag { get; }
        double x { get; }
        double y { get; }
    }
}
