/*
 * Dimension encoding for values with a null-exclusion flag and filter and sort definitions.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IValueEncodingDefinition : IDimensionEncodingDefinition
    {
        bool _excludeNulls { get; }
        IFilterDefinition _filterDefinition { get; }
        ISortDefinition _sortDefinition { get; }
    }
}
