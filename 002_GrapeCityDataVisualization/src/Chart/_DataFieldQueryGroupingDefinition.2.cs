/*
 * Holds the settings for grouping query data by one field: the field definition plus an optional
 * sort, an optional filter and an optional date mode. The constructor is the only place these are
 * set, because every property has a private setter.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataFieldQueryGroupingDefinition : IDataFieldQueryGroupingDefinition
    {
        /// <summary>
        /// Sort, filter and date mode default to null, so callers that only group by a field can
        /// pass just the field definition.
        /// </summary>
        public _DataFieldQueryGroupingDefinition(IDataFieldDefinition groupingFieldDefinition, ISortDefinition sortDefinition = default, IFilterDefinition filterDefinition = default, DateMode? dateMode = default)
        {
            _groupingFieldDefinition = groupingFieldDefinition;
            _sortDefinition = sortDefinition;
            _filterDefinition = filterDefinition;
            _dateMode = dateMode;
        }

        public IDataFieldDefinition _groupingFieldDefinition { get; private set; }

        public ISortDefinition _sortDefinition { get; private set; }

        public IFilterDefinition _filterDefinition { get; private set; }

        public DateMode? _dateMode { get; private set; }
    }
}
