/*
 * Pairs a sort definition with a filter definition for query grouping.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryGroupingDefinition
    {
        ISortDefinition _sortDefinition { get; }
        IFilterDefinition _filterDefinition { get; }
    }
}
