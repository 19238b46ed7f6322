
/*
 * Builds an IFilter with no arguments.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IFilterBuilder : IQueryInterface
    {
        IFilter build();
    }
}
