/*
 * Read-only pair of width and height, without setters.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IReadOnlySize
    {
        double width { get; }
        double height { get; }
    }

}
