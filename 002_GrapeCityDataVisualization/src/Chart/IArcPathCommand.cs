/*
 * Declares an arc path command that exposes x and y radii and a rotation.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IArcPathCommand : IPathCommand
    {
        double rx { get; }

        double ry { get; }

        double rotation { get; }
    }
}
