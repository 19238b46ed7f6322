/*
 * Queryable builder that produces a string formatting service.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStringFormatBuilder : IQueryInterface
    {
        IStringFormatting build();
    }
}
