/*
 * Builds the groups, series and points for an XY plot whose x and y both come from data fields.
 * Each value encoding becomes one group with its own x and y dimensions. _initialize then gives
 * every group its series, either one per grouping of the cluster-or-stack detail field or a single
 * undivided series. After that it runs one query per group and turns each row into a point. Each
 * point goes into the group, into the matching series and into a flat point list. The series must
 * exist before the points are built, because points are attached to series by detail key.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Cartesian plot data model in which each value encoding yields a group, each group holds
    /// series, and each series holds the points read from the data source.
    /// </summary>
    public class _CartesianXyPlotDataModel<TDefinition> : _BaseCartesianPlotData<TDefinition, ICartesianGroupData, ICartesianSeriesData, ICartesianPointData>
        where TDefinition : class, ICartesianPlotDefinition
    {
        public _CartesianXyPlotDataModel(TDefinition definition, IDataSource dataSource)
            : base(definition, dataSource)
        {

        }
        /// <summary>
        /// Returns one group per value encoding, in encoding order; for example, two value
        /// encodings give two groups that share _dataSlices but each has its own x and y
        /// dimensions.
        /// </summary>
        protected List<ICartesianGroupData> _createGroups()
        {
            IXFieldEncodingDefinition xFieldEncodingDefinition = default;
            IDimension _xdimension = default, _ydimension = default;
            var _groups = new List<ICartesianGroupData>();
            foreach (var _valueDefinition in this._getGenericEncodingsDefinition()._getValueEncodingDefinitions())
            {
                // For encodings that are not IXyStyleValueEncodingDefinition this is null, and
                // that null is passed on to _createXDimension and _createGroupData as is.
                xFieldEncodingDefinition = this._getXFieldEncodingDefinition(_valueDefinition);
                _xdimension = this._createXDimension(xFieldEncodingDefinition, this._dataSource);
                _ydimension = this._createYDimension(_valueDefinition, this._dataSource);
                _groups.push(this._createGroupData(_xdimension, _ydimension, xFieldEncodingDefinition, _valueDefinition, this._dataSlices));
            }
            return _groups;
        }
        /// <summary>
        /// Order matters: series are created before _createPoints so points can be attached to
        /// them, and the series list is read only after points have filled the series.
        /// </summary>
        public override void _initialize()
        {
            var _groups = this._createGroups();
            this._createGroupSeriesList(_groups);
            this.___groups = _groups;
            this.___points = this._createPoints(_groups);
            // The flat series list is rebuilt from scratch in group order, holding only each
            // group's filtered series.
            this.___seriesList = new List<ICartesianSeriesData>();
            foreach (var group in _groups)
            {
                // The null-exclusion filter runs on the group's full series list before the
                // filtered list is read on the next line.
                this._excludeNullsFilterSeriesList(group._getCartesianSeriesListData());
                this.___seriesList.push(group._getCartesianFilteredSeriesListData().toArray());
            }
        }
        /// <summary>
        /// Adds series to every group; with a detail encoding all groups receive the same set of
        /// series, one per grouping of the detail field, otherwise each group gets one series
        /// without a detail value.
        /// </summary>
        protected void _createGroupSeriesList(List<ICartesianGroupData> groups)
        {
            List<IQueryGroupByOption> groupByOptions = default;
            List<IQueryFilterOption> filterOptions = default;
            IQuery query = default;
            var _seriesEncodingDefinition = this._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
            if (_seriesEncodingDefinition != null)
            {
                // The query applies the shared filter options and groups by the detail field,
                // using that field's sort definition to order the groupings.
                query = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource);
                groupByOptions = new List<IQueryGroupByOption>();
                groupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(_seriesEncodingDefinition._dataFieldDefinition, _seriesEncodingDefinition._sortDefinition, null, null), null));
                filterOptions = new List<IQueryFilterOption>();
                filterOptions.push(this._buildQueryFilterOptions().toArray());
                // The callback runs for each grouping node visited; for every group it creates a
                // series keyed by grouping.key and backed by that grouping's data slices. With
                // detail values East and West and two groups, each group gets an East series and a
                // West series.
                _TreeNodeUtility._traverseDFS<IQueryGrouping>(query.filter(filterOptions).groupBy(groupByOptions).query().groups,
                    (grouping, index) =>
                    {
                        foreach (var group in groups)
                        {
                            var _series = this._createSeries(group, new _DetailValue(_seriesEncodingDefinition, grouping.key), grouping._dataSlices);
                            group._getCartesianSeriesListData().push(_series);
                        }
                    }, 0);
            }
            else
            {
                foreach (var group in groups)
                {
                    // Without a detail field the series covers all of the group's data slices and
                    // has a null detail value, and it is added only when _createSeries returns
                    // one.
                    var _series = this._createSeries(group, null, group._dataSlices);
                    if (_series != null)
                    {
                        group._getCartesianSeriesListData().push(_series);
                    }
                }
            }
        }
        /// <summary>
        /// Queries each group's rows and turns every non-empty result item into a point, adding it
        /// to the group, to its series when one matches, and to the returned list.
        /// </summary>
        protected virtual List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups)
        {
            List<IQueryFilterOption> filterOptions = default;
            List<IQuerySelectOption> _querySelectOptions = default;
            List<IQueryAggregateOption> _queryAggregateOptions = default;
            IQuery query = default;
            var _seriesEncodingDefinition = this._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
            var _points = new List<ICartesianPointData>();
            foreach (var group in groups)
            {
                var _xAxis = group._x();
                var _yAxis = group._y();
                // Indexes series by detail key so a row's detail value can find its series in one
                // lookup; series without a detail value are left out.
                var _seriesMap = new _Map<DataValueType, ICartesianSeriesData>();
                foreach (var _series in group._getCartesianSeriesListData())
                {
                    if (_series._detailValue() != null)
                    {
                        _seriesMap._set(_series._detailValue()._key(), _series);
                    }
                }
                var _xDimValueMap = new _Map<DataValueType, IDimensionValue>();
                // Only ordinal axes are indexed by raw value, so a row value such as "Q1" reuses
                // the axis's existing dimension value; on other scales the map stays empty and a
                // new dimension value is built for each point.
                if (_xAxis._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal)
                {
                    foreach (var _xDimValue in _xAxis._dimensionValues())
                    {
                        _xDimValueMap._set(_xDimValue.rawValue, _xDimValue);
                    }
                }
                var _yDimValueMap = new _Map<DataValueType, IDimensionValue>();
                if (_yAxis._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal)
                {
                    foreach (var _yDimValue in _yAxis._dimensionValues())
                    {
                        _yDimValueMap._set(_yDimValue.rawValue, _yDimValue);
                    }
                }
                var _xEncodingDefinition = group._xEncodingDefinition() is IXFieldEncodingDefinition ? group._xEncodingDefinition() as IXFieldEncodingDefinition : null;
                var _yValueDefinition = group._yValueDefinition() is IXyValueEncodingDefinition ? group._yValueDefinition() as IXyValueEncodingDefinition : null;
                filterOptions = new List<IQueryFilterOption>();
                _querySelectOptions = new List<IQuerySelectOption>();
                _queryAggregateOptions = new List<IQueryAggregateOption>();
                query = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource);
                // When either cast failed, no query runs and the group gets no points.
                if (_xEncodingDefinition != null && _yValueDefinition != null)
                {
                    _querySelectOptions.push(this._buildQuerySelectOption(_xEncodingDefinition._getXDataFieldDefinition()));
                    _querySelectOptions.push(this._buildQuerySelectOption(_yValueDefinition._getDataFieldDefinition()));
                    if (_seriesEncodingDefinition != null)
                    {
                        _querySelectOptions.push(this._buildQuerySelectOption(_seriesEncodingDefinition._dataFieldDefinition));
                    }
                    // Nulls are removed per field only when that field's encoding asks for it;
                    // these filters are combined with the y filter definition and the shared
                    // filter options.
                    if (_xEncodingDefinition._excludeNulls)
                    {
                        filterOptions.push(new _QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>() { _xEncodingDefinition._getXDataFieldDefinition() }));
                    }
                    if (_yValueDefinition._excludeNulls)
                    {
                        filterOptions.push(new _QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>() { _yValueDefinition._getDataFieldDefinition() }));
                    }
                    if (_yValueDefinition._filterDefinition != null)
                    {
                        filterOptions.push(new _QueryFilterOption(_yValueDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                    // The y field is also aggregated with Last, and legend, data label, tooltip
                    // and extend aggregates are added so each item carries the values those
                    // features read.
                    _queryAggregateOptions.push(this._buildQueryAggregateOption(_yValueDefinition._getDataFieldDefinition(), Aggregate.Last));
                    _queryAggregateOptions.push(this._buildLegendQueryAggregateOptions().toArray());
                    _queryAggregateOptions.push(this._buildDataLabelQueryAggregateOptions().toArray());
                    _queryAggregateOptions.push(this._buildTooltipQueryAggregateOptions().toArray());
                    _queryAggregateOptions.push(this._buildExtendQueryAggregateOptions().toArray());
                    filterOptions.push(this._buildQueryFilterOptions().toArray());
                    foreach (var item in query.filter(filterOptions).select(_querySelectOptions).aggregate(_queryAggregateOptions).query().items)
                    {
                        // Items backed by no data slices are skipped, so every point has at least
                        // one slice.
                        if (item._dataSlices._getLength() <= 0)
                        {
                            continue;
                        }
                        var _xValue = item.item._get(_xEncodingDefinition._getXDataFieldDefinition()._getDataField()._getName());
                        var _xDimensionValue = _xDimValueMap._get(_xValue);
                        if (_xDimensionValue == null)
                        {
                            _xDimensionValue = new _DimensionValue(_xValue, null, null);
                        }
                        var _yValue = item.item._get(_yValueDefinition._getDataFieldDefinition()._getDataField()._getName());
                        var _yDimensionValue = _yDimValueMap._get(_yValue);
                        if (_yDimensionValue == null)
                        {
                            _yDimensionValue = new _DimensionValue(_yValue, null, null);
                        }
                        IDetailValue _detailValue = null;
                        // Defaults to the group's first series, which without a detail field is
                        // its only series.
                        var _series = group._getCartesianSeriesListData().get(0);
                        if (_seriesEncodingDefinition != null)
                        {
                            _detailValue = new _DetailValue(_seriesEncodingDefinition, item.item._get(_seriesEncodingDefinition._dataFieldDefinition._getDataField()._getName()));
                            // If the row's detail key has no series in the map, _series becomes
                            // null, and the point then joins only the group and the flat list.
                            _series = _seriesMap._get(_detailValue._key());
                        }
                        var _point = new _CartesianXyValuePointDataModel<ICartesianGroupData>(group, item._dataSlices, _xDimensionValue, _yDimensionValue, _detailValue, _getExtendValues(item.item), item.item);
                        if (_series != null)
                        {
                            _series._getCartesianPointsData().push(_point);
                        }
                        _points.push(_point);
                        group._getCartesianPointsData().push(_point);
                    }
                }
            }
            return _points;
        }
        /// <summary>
        /// Only IXyStyleValueEncodingDefinition carries an x field encoding; any other value
        /// encoding yields null.
        /// </summary>
        protected IXFieldEncodingDefinition _getXFieldEncodingDefinition(IValueEncodingDefinition valueDefinition)
        {
            if (valueDefinition is IXyStyleValueEncodingDefinition)
            {
                return ((IXyStyleValueEncodingDefinition)valueDefinition)._getXFieldEncodingDefinition();
            }
            return null;
        }
    }
}
