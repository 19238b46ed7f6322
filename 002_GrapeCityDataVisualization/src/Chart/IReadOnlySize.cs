/*
 * Exposes a width and height pair with no setters.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IReadOnlySize
    {
        double width { get; }

        double height { get; }
    }
}
