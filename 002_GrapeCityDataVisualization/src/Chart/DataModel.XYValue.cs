/*
 * Turns an XY chart's encodings into groups, series and points by querying the data source. Each
 * value encoding becomes one group with its own x and y dimensions. Each group then gets its
 * series, one per detail key or a single series when there is no detail encoding. Points come from
 * a separate query per group and are attached to the group, to the matching series and to a flat
 * point list. The series must exist before points are built, because each point is routed to a
 * series that is already in the group's list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.Chart._TreeNodeUtility;

#nullable enable
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Only XY-style value encodings yield an x field definition here; for any other value encoding
    /// the group is built with a null x field, and _createPoints later adds no points to that
    /// group.
    /// </summary>
    public class _CartesianXyPlotDataModel<TDefinition> : _BaseCartesianPlotData<TDefinition, ICartesianGroupData, ICartesianSeriesData, ICartesianPointData> where TDefinition : class, ICartesianPlotDefinition
    {
        public _CartesianXyPlotDataModel(TDefinition definition, IDataSource dataSource) : base(definition, dataSource)
        {
        }

        /// <summary>
        /// Builds one group per value encoding definition, in the order the generic encodings
        /// return them. Every group receives the same _dataSlices.
        /// </summary>
        protected List<ICartesianGroupData> _createGroups()
        {

            // Declared outside the loop but reassigned on every pass, so each group uses only the
            // x field found for its own value definition.
            IXFieldEncodingDefinition? xFieldDefinition = null;
            List<ICartesianGroupData> groups = new List<ICartesianGroupData>();
            foreach (IValueEncodingDefinition valueDefinition in _getGenericEncodingsDefinition()._getValueEncodingDefinitions())
            {
                xFieldDefinition = _getXFieldEncodingDefinition(valueDefinition);
                var xDimension = _createXDimension(xFieldDefinition, _dataSource);
                var yDimension = _createYDimension(valueDefinition, _dataSource);
                groups.push(_createGroupData(xDimension, yDimension, xFieldDefinition, valueDefinition, _dataSlices));
            }

            return groups;
        }

        /// <summary>
        /// The order matters: series are created first, points are then routed into them, and only
        /// afterwards is each group's series list filtered for excluded nulls and flattened into
        /// ___seriesList.
        /// </summary>
        public override void _initialize()
        {
            var groups = _createGroups();

            _createGroupSeriesList(groups);
            ___points = _createPoints(groups);
            ___groups = groups;

            // The flat list is rebuilt here, so repeated initialization does not add series twice.
            ___seriesList = new List<ICartesianSeriesData>();

            foreach (var group in groups)
            {
                _excludeNullsFilterSeriesList(group._getCartesianSeriesListData());

                // Pushing the array adds every filtered series of the group, so ___seriesList
                // lists all groups' filtered series one group after another.
                ___seriesList.push(group._getCartesianFilteredSeriesListData().toArray());
            }
        }

        /// <summary>
        /// With a detail encoding, the data source is grouped by the detail field and every group
        /// gets one series per grouping node visited. Without one, each group gets a single series
        /// over its own slices. A null result from _createSeries is never added.
        /// </summary>
        protected void _createGroupSeriesList(List<ICartesianGroupData> groups)
        {
            var detailEncodingOption = _getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();

            if (detailEncodingOption != null)
            {
                var query = _dataSource._getDataSourceDefinition()._buildQuery(_dataSource);

                var groupByOptions = new List<IQueryGroupByOption>();
                // The grouping honours the detail field's sort definition, so series are appended
                // in that sorted order.
                groupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailEncodingOption._dataFieldDefinition, detailEncodingOption._sortDefinition, null, null), null));

                var filterOptions = new List<IQueryFilterOption>();
                // The same filters used for points are applied, so series slices are built from
                // the same filtered rows.
                filterOptions.push(_buildQueryFilterOptions().toArray());

                _TreeNodeUtility._traverseDFS(query.filter(filterOptions).groupBy(groupByOptions).query().groups, new _TreeNodeTraverseCallback<IQueryGrouping>((dataGrouping, depth) =>
                {
                    foreach (var group in groups)
                    {
                        // The grouping key becomes the series' detail value; _createPoints later
                        // uses that key to find the series for each point.
                        var series = _createSeries(group, new _DetailValue(detailEncodingOption, dataGrouping.key), dataGrouping._dataSlices);
                        //	bind data values if (value - encoding group - detail isn't empty)
                        if (series != null)
                        {
                            group._getCartesianSeriesListData().push(series);
                        }
                    }
                }), 0);
            }
            else
            {
                foreach (var group in groups)
                {
                    var series = _createSeries(group, null, group._dataSlices);
                    //	bind data values if (value - encoding group - detail isn't empty)
                    if (series != null)
                    {
                        group._getCartesianSeriesListData().push(series);
                    }
                }
            }
        }

        /// <summary>
        /// For each group, one query selects the x, y and optional detail fields, applies null and
        /// custom filters, and aggregates; each returned row with data becomes one point.
        /// </summary>
        protected virtual List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups)
        {
            var detailEncodingOption = _getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();

            var points = new List<ICartesianPointData>();
            foreach (var group in groups)
            {
                IDimension xDimension = group._x();
                IDimension yDimension = group._y();

                // Maps each detail key to its series. Series without a detail value are not added,
                // so a point with a detail key can only reach a series created from that key.
                var xyAxisValueMapper = new _Map<DataValueType, ICartesianSeriesData>();

                foreach (var series in group._getCartesianSeriesListData())
                {
                    if (series._detailValue() != null)
                    {
                        xyAxisValueMapper._set(series._detailValue()._key(), series);
                    }
                }

                var dataXAxisValueMapper = new _Map<DataValueType, IDimensionValue>();

                // Only category axes are indexed by raw value. Points on those axes then reuse the
                // dimension's own value objects, so a raw value "A" resolves to the dimension's
                // entry for "A".
                if (xDimension._getDefinition()._getDefaultScaleType() == ScaleType.category)
                {
                    foreach (var xDimensionValue in xDimension._dimensionValues())
                    {
                        dataXAxisValueMapper._set(xDimensionValue.rawValue, xDimensionValue);
                    }
                }

                var dataYAxisValueMapper = new _Map<DataValueType, IDimensionValue>();

                if (yDimension._getDefinition()._getDefaultScaleType() == ScaleType.category)
                {
                    foreach (var yDimensionValue in yDimension._dimensionValues())
                    {
                        dataYAxisValueMapper._set(yDimensionValue.rawValue, yDimensionValue);
                    }
                }

                // Both casts yield null for other definition types, and the whole query below is
                // then skipped for this group.
                var xFieldEncodingDefinition = group._xEncodingDefinition() is IXFieldEncodingDefinition ? group._xEncodingDefinition() as IXFieldEncodingDefinition : null;
                var yValueDefinition = group._yValueDefinition() is IXyValueEncodingDefinition ? group._yValueDefinition() as IXyValueEncodingDefinition : null;
                var query = _dataSource._getDataSourceDefinition()._buildQuery(_dataSource);
                var filterOptions = new List<IQueryFilterOption>();
                var selectOptions = new List<IQuerySelectOption>();
                var aggregateOptions = new List<IQueryAggregateOption>();
                if (xFieldEncodingDefinition != null && yValueDefinition != null)
                {
                    selectOptions.push(_buildQuerySelectOption(xFieldEncodingDefinition._getXDataFieldDefinition()));
                    selectOptions.push(_buildQuerySelectOption(yValueDefinition._getDataFieldDefinition()));
                    if (detailEncodingOption != null)
                    {
                        selectOptions.push(_buildQuerySelectOption(detailEncodingOption._dataFieldDefinition));
                    }
                    if (xFieldEncodingDefinition._excludeNulls)
                    {
                        // A value filter on the x field is added only when that encoding asks to
                        // exclude nulls; the y field is handled the same way below.
                        filterOptions.push(new _QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>() { xFieldEncodingDefinition._getXDataFieldDefinition() }));
                    }
                    if (yValueDefinition._excludeNulls)
                    {
                        filterOptions.push(new _QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>() { yValueDefinition._getDataFieldDefinition() }));
                    }
                    if (yValueDefinition._filterDefinition != null)
                    {
                        filterOptions.push(new _QueryFilterOption(yValueDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                    }

                    // Counts the y field per selected row, next to the legend, label, tooltip and
                    // extension aggregates pushed below.
                    aggregateOptions.push(_buildQueryAggregateOption(yValueDefinition._getDataFieldDefinition(), Aggregate.count));

                    aggregateOptions.push(_buildLegendQueryAggregateOptions().toArray());
                    aggregateOptions.push(_buildDataLabelQueryAggregateOptions().toArray());
                    aggregateOptions.push(_buildTooltipQueryAggregateOptions().toArray());
                    aggregateOptions.push(_buildExtendQueryAggregateOptions().toArray());

                    filterOptions.push(_buildQueryFilterOptions().toArray());

                    foreach (var queryItem in query.filter(filterOptions).select(selectOptions).aggregate(aggregateOptions).query().items)
                    {
                        //	[js: excludeEmptyValues performance improvement]
                        if (queryItem._dataSlices._getLength() <= 0) continue;
                        // Raw values are read from the row by field name, so the names must match
                        // the fields selected above.
                        var xRawValue = queryItem.item._get(xFieldEncodingDefinition._getXDataFieldDefinition()._getDataField()._getName());
                        var yRawValue = queryItem.item._get(yValueDefinition._getDataFieldDefinition()._getDataField()._getName());
                        var xDimensionValue = dataXAxisValueMapper._get(xRawValue);
                        if (xDimensionValue == null)
                        {
                            // Non-category axes and raw values missing from the category map get a
                            // fresh value per point, holding only the raw value.
                            xDimensionValue = new _DimensionValue(xRawValue, null, null);
                        }
                        var yDimensionValue = dataYAxisValueMapper._get(yRawValue);
                        if (yDimensionValue == null)
                        {
                            yDimensionValue = new _DimensionValue(yRawValue, null, null);
                        }
                        IDetailValue? detailValue = null;
                        // Without a detail encoding, points go to the group's first series, which
                        // is the only one _createGroupSeriesList adds in that case.
                        var series = group._getCartesianSeriesListData().get(0);
                        //	Chart Element Encoding
                        if (detailEncodingOption != null)
                        {
                            detailValue = new _DetailValue(detailEncodingOption, queryItem.item._get(detailEncodingOption._dataFieldDefinition._getDataField()._getName()));
                            // If no series exists for this detail key, the lookup finds none and
                            // the point is still recorded in the flat list and the group, but in
                            // no series.
                            series = xyAxisValueMapper._get(detailValue._key());
                        }

                        var point = new _CartesianXyValuePointDataModel<ICartesianGroupData>(group, queryItem._dataSlices, xDimensionValue, yDimensionValue, detailValue, _getExtendValues(queryItem.item), queryItem.item);
                        if (series != null)
                        {
                            series._getCartesianPointsData().push(point);
                        }

                        points.push(point);

                        group._getCartesianPointsData().push(point);
                    }
                }
            }

            return points;
        }
        /// <summary>
        /// Returns the x field encoding only for XY-style value definitions; every other definition
        /// gives null.
        /// </summary>
        protected IXFieldEncodingDefinition? _getXFieldEncodingDefinition(IValueEncodingDefinition valueDefinition)
        {
            if (valueDefinition is IXyStyleValueEncodingDefinition)
            {
                return (valueDefinition as IXyStyleValueEncodingDefinition)._getXFieldEncodingDefinition();
            }
            return null;
        }
    }
}
