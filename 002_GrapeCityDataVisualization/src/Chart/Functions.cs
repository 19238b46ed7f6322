/*
 * Filters and sorts item data slices by working on their index lists rather than on the items.
 * _ItemsDataSlicesFilter keeps the indexes whose item passes a categorical or filter-function test
 * on the first measure key. _ItemsDataSlicesSorter reorders a copy of the indexes with the default
 * data-object comparer and flips the sign for descending order. Both return a new _ItemsDataSlices
 * over the same items source, or the input unchanged when no definition is set, while
 * _ItemsFilterFunctions lazily builds a name-to-filter-function map under a static lock.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.ChartDesigner;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Theming;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;

namespace GrapeCity.DataVisualization.Chart
{

/// <summary>
/// Holds a filter definition, the measure keys and the plugins; of the keys, only the first is ever
/// read.
/// </summary>
public class _ItemsDataSlicesFilter {
    private List<string> _measures;
    private IFilterDefinition _filterDefinition;
    private PluginCollection _pluginCollection;
    public _ItemsDataSlicesFilter(IFilterDefinition filterDefinition, List<string> keys, PluginCollection pluginCollection ) {
        this._filterDefinition = filterDefinition;
        this._measures = keys;
        this._pluginCollection = pluginCollection;
    }
    /// <summary>
    /// Returns the same instance when there is no definition or no measure key; otherwise it builds
    /// a new slice whose indexes are a filtered copy that keeps their original order.
    /// </summary>
    public _ItemsDataSlices _filter(_ItemsDataSlices dataSlices ) {
        if (_filterDefinition == null )
        {
            return dataSlices;
        }

        if (!(this._measures.Count > 0))
        {
            return dataSlices;
        }

        List<int> filtered = dataSlices._indexes.slice().filter((i) => {
            // Reads the item's value for the first measure key; this value decides the result only
            // when the Categorical branch finds no built-in filter.
            DataValueType value = _DataItemExtension._dataValue((dataSlices._itemsDataSource._items)[(int)(i)], _measures[0]);
            if (_filterDefinition._operator == "Categorical")
            {
                if (_filterDefinition._name == "Value")
                {
                    // Asks the default built-in value filter builders for a filter, passing a null
                    // argument and the plugins; a null result falls through to the null-value
                    // check below.
                    var valueFilter = _BuildInValueFilterBuilderCollection._defaultBuildInFilterBuilders()._filter(null, this._pluginCollection);
                    if(valueFilter != null )
                    {
                        var result = valueFilter.filter((dataSlices._itemsDataSource._items)[(int)(i)], _measures[0]);
                        return result;
                    }
                }
                else if (_filterDefinition._name == "Category")
                {
                    var categoryFilter = _BuildInCategoryFilterBuilderCollection._defaultBuildInFilterBuilders()._filter(null, this._pluginCollection);
                    if (categoryFilter != null )
                    {
                        var result = categoryFilter.filter((dataSlices._itemsDataSource._items)[(int)(i)], _measures[0]);
                        return result;
                    }
                }
                // Fallback for Categorical: with any other name, or with no built-in filter, an
                // item is kept whenever its measure value is non-null.
                return value != null;
            }
            else if (_filterDefinition._operator == "FilterFunction")
            {
                // FilterFunction delegates to Functions.marker, and any operator other than these
                // two throws.
                return Functions.marker.filter((dataSlices._itemsDataSource._items)[(int)(i)], _measures[0]);
            }
            else { throw new RuntimeError(ErrorCode._ShouldNotReachHere); }
        });

        return new _ItemsDataSlices(dataSlices._itemsDataSource,filtered);
    }
}

public class _ItemsFilterFunctions {
    private _Map<string, IFilterFunction> _map;
    /// <summary>
    /// Looks up a filter function by name, building the map on first use.
    /// </summary>
    public IFilterFunction _getFilterFunction( string filter ) {
        return this._makeSureMapExist()._get(filter);
    }

    /// <summary>
    /// Shared instance whose map is filled on its first lookup.
    /// </summary>
    public static _ItemsFilterFunctions _defaultFilterFunctions = new _ItemsFilterFunctions();
    private static readonly object _defaultFilterFunctionsLock = new object();
    private _Map<string, IFilterFunction> _makeSureMapExist()  {
        // The lock object is static, so map creation and every lookup on every instance go through
        // one lock; the null check inside it registers the twelve default filters only once per
        // instance.
        lock (_defaultFilterFunctionsLock)
        {
            if (this._map == null)
            {
                this._map = new _Map<string, IFilterFunction >();
                this._map._set(_FilterFunctionNames.DoesNotEndWith, _DoesNotEndWith._defaultFilter);
                this._map._set(_FilterFunctionNames.LessThan, _LessThan._defaultFilter);
                this._map._set(_FilterFunctionNames.EqualsTo, _EqualsTo._defaultFilter);
                this._map._set(_FilterFunctionNames.LessThanEqualsTo, _LessThanOrEqualsTo._defaultFilter);
                this._map._set(_FilterFunctionNames.GreaterThan, _GreaterThan._defaultFilter);
                this._map._set(_FilterFunctionNames.DoesNotContains, _DoesNotContain._defaultFilter);
                this._map._set(_FilterFunctionNames.Contains, _Contains._defaultFilter);
                this._map._set(_FilterFunctionNames.EndsWith, _EndsWith._defaultFilter);
                this._map._set(_FilterFunctionNames.DoesNotBeginsWith, _DoesNotBeginWith._defaultFilter);
                this._map._set(_FilterFunctionNames.BeginsWith, _BeginsWith._defaultFilter);
                this._map._set(_FilterFunctionNames.GreaterThanEqualsTo, _GreaterThanOrEqualsTo._defaultFilter);
                this._map._set(_FilterFunctionNames.NotEqualsTo, _NotEqualsTo._defaultFilter);
            }
            return this._map;
        }

    }
}


public class _ItemsDataSlicesSorter {
    private ISortDefinition _sortDefinition;
    private IDataFieldDefinition _dataFieldDefinition;
    public _ItemsDataSlicesSorter( ISortDefinition sortDefinion,
        IDataFieldDefinition dataFieldDefinition ) 
    {
        _sortDefinition = sortDefinion;
        _dataFieldDefinition = dataFieldDefinition;
    }
    /// <summary>
    /// Returns the input when no sort definition exists. A field sort definition sorts by the data
    /// field using that definition's direction, and any other definition needs a data field
    /// definition; with neither, the copied indexes keep their order.
    /// </summary>
    public _ItemsDataSlices _sort( _ItemsDataSlices dataSlices ) {
        if ( _sortDefinition == null )
        {
            return dataSlices;
        }

        // Sorts a copy so the input slice's index list stays untouched.
        List<int> sortedIndexes = dataSlices._indexes.slice();
        if( _sortDefinition is IFieldSortDefinition )
        {
            IFieldSortDefinition definition = (IFieldSortDefinition)_sortDefinition;
            // Comparisons index into the shared items source, so every index must be a valid
            // position in it.
            sortedIndexes.sort((a,b) => this._sort(
                (dataSlices._itemsDataSource._items)[(int)(a)],
                    (dataSlices._itemsDataSource._items)[(int)(b)],
                    _dataFieldDefinition!._getDataField(),
                    definition
            ));
        }
        else if (_dataFieldDefinition != null )
        {
            sortedIndexes.sort((a,b) => this._sort(
                (dataSlices._itemsDataSource._items)[(int)(a)],
                    (dataSlices._itemsDataSource._items)[(int)(b)],
                    _dataFieldDefinition._getDataField(),
                    _sortDefinition
            ));
        }

        return new _ItemsDataSlices( dataSlices._itemsDataSource, sortedIndexes );
    }

    /// <summary>
    /// Compares two items with the default comparer. For descending order it maps a positive result
    /// to -1 and a negative one to 1, so 5 becomes -1; equal items stay 0, and ascending results
    /// pass through unchanged.
    /// </summary>
    private double _sort( object a, object b, IDataField dataField, ISortDefinition sortDefinition ) {
        double value = _DataObjectComparer._defaultComparer._compare(a,b,dataField);
        if( !sortDefinition._isAscending ) {
            if( value > 0 ) {
                value = -1;
            }
            else if( value < 0 ) {
                value = 1;
            }
        }
        return value;
    }
}

}
