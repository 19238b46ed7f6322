/*
 * Builds a string formatting object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStringFormatBuilder : IQueryInterface
    {
        IStringFormatting build();
    }
}
