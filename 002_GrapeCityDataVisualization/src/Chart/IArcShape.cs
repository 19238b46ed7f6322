/*
 * Declares an arc shape read through its center, x, y and single radius, width, stroke width, and
 * start and sweep angles.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IArcShape : IShape
    {
        IPoint center { get; }

        double xRadius { get; }

        double yRadius { get; }

        double radius { get; }

        double width { get; }

        double strokeWidth { get; }

        double startAngle { get; }

        double sweepAngle { get; }
    }
}
