/*
 * Describes an arc path command by its center, start angle, sweep angle and a direction flag that
 * is an integer, not a bool.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICanvasArcPathCommand : IArcPathCommand
    {
        double cx { get; }
        double cy { get; }
        double startAngle { get; }
        double sweepAngle { get; }
        int counterclockwise { get; }
    }
}
