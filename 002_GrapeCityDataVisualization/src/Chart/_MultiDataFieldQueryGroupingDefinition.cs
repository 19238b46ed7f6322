/*
 * Describes grouping by several data fields together, with an optional sort and filter that stay
 * null when not given; the values are set only by the constructor.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart;

public class _MultiDataFieldQueryGroupingDefinition : IMultiDataFieldQueryGroupingDefinition
{
    public _MultiDataFieldQueryGroupingDefinition(
        List<IDataFieldDefinition> groupingFieldDefinitions,
        ISortDefinition sortDefinition = null,
        IFilterDefinition filterDefinition = null
    )
    {
        // The list reference is stored without copying, so later changes to the caller's list show
        // up here.
        this._groupingFieldDefinitions = groupingFieldDefinitions;
        this._sortDefinition = sortDefinition;
        this._filterDefinition = filterDefinition;
    }
    public ISortDefinition _sortDefinition { get; private set; }
    public List<IDataFieldDefinition> _groupingFieldDefinitions { get; private set; }
    public IFilterDefinition _filterDefinition { get; private set; }
}
