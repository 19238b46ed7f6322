/*
 * Read-only view of a point's x and y coordinates.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IReadOnlyPoint
    {
        double x { get; }
        double y { get; }
    }
}
