/*
 * Describes grouping by a single data field, with an optional sort, filter and date mode. The
 * constructor requires only the grouping field, and each optional part stays null when omitted.
 * Private setters mean these values are fixed once the object is built.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart;

public class _DataFieldQueryGroupingDefinition : IDataFieldQueryGroupingDefinition
{
    public _DataFieldQueryGroupingDefinition(
        IDataFieldDefinition groupingFieldDefinition,
        ISortDefinition sortDefinition = null,
        IFilterDefinition filterDefinition = null,
        DateMode? dateMode = null
    )
    {
        this._groupingFieldDefinition = groupingFieldDefinition;
        this._sortDefinition = sortDefinition;
        this._filterDefinition = filterDefinition;
        // A null date mode means none was given; it is stored as is and not replaced by a default.
        this._dateMode = dateMode;
    }
    public IDataFieldDefinition _groupingFieldDefinition { get; private set; }
    public ISortDefinition _sortDefinition { get; private set; }
    public IFilterDefinition _filterDefinition { get; private set; }
    public DateMode? _dateMode { get; private set; }
}
