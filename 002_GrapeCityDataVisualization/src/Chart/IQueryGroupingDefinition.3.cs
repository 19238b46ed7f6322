/*
 * Pairs the sort and filter definitions used by a query grouping.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryGroupingDefinition
    {
        ISortDefinition _sortDefinition { get; }

        IFilterDefinition _filterDefinition { get; }
    }
}
