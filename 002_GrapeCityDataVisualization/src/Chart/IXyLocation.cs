/*
 * A location with nullable X and Y coordinates.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IXyLocation
    {
        double? _getX();

        double? _getY();
    }
}
