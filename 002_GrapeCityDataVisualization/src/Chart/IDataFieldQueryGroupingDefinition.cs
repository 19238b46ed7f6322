/*
 * Grouping definition on a data field with an optional date mode.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataFieldQueryGroupingDefinition : IQueryGroupingDefinition
    {
        IDataFieldDefinition _groupingFieldDefinition { get; }
        DateMode? _dateMode { get; }
    }
}
