/*
 * Turns a Cartesian plot definition with single y values into groups, series and points.
 * `_initialize` builds one group per value encoding, and all of them share a single x dimension.
 * `_createGroupSeriesList` then adds series to each group: one series per detail value when a
 * cluster or stack detail encoding exists, otherwise one series per group. `_createPoints` runs
 * one query per group and turns each result row into a point. Each point is attached to the group,
 * to the series matching its detail key, and to the flat point list. The series must exist before
 * the points are built.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Data model for Cartesian plots whose y encoding is either a single value or a lower/upper
    /// range. It fills the inherited `___groups`, `___seriesList` and `___points` collections when
    /// `_initialize` runs.
    /// </summary>
    public class _CartesianSingleValuePlotDataModel<TDefinition> : _BaseCartesianPlotData<TDefinition, ICartesianGroupData, ICartesianSeriesData, ICartesianPointData> where TDefinition : class, ICartesianPlotDefinition
    {
        public _CartesianSingleValuePlotDataModel(TDefinition definition, IDataSource dataSource) : base(definition, dataSource)
        {
        }
        /// <summary>
        /// Builds one group per value encoding. All groups share one x dimension, and each group
        /// has its own y dimension. For example, two value encodings give two groups with the same
        /// x dimension.
        /// </summary>
        protected List<ICartesianGroupData> _createGroups()
        {
            List<ICartesianGroupData> groups = new List<ICartesianGroupData>();
            var encodings = _getGenericEncodingsDefinition()._getValueEncodingDefinitions();
            // The x dimension is created once, with a null encoding, outside the loop, so every
            // group refers to the same instance.
            var xDimension = _createXDimension(null, _dataSource);
            foreach (var encoding in encodings)
            {
                var yDimension = _createYDimension(encoding, _dataSource);
                // `_buildDataSlices` is called once per encoding, so each group receives the slice
                // set returned by its own call.
                groups.push(_createGroupData(xDimension, yDimension, null, encoding, _dataSource._buildDataSlices()));
            }
            return groups;
        }
        /// <summary>
        /// Runs three steps in order: groups, then series, then points. The order matters because
        /// `_createPoints` reads each group's series list to route points, and it falls back to the
        /// group's first series. Building the series afterwards would leave points unassigned.
        /// </summary>
        public override void _initialize()
        {
            var groups = _createGroups();
            _createGroupSeriesList(groups);
            ___points = _createPoints(groups);
            ___groups = groups;
            // Starts a fresh list so that repeated initialization does not append to an earlier
            // result.
            ___seriesList = new List<ICartesianSeriesData>();
            foreach (var group in groups)
            {
                // Null exclusion runs on each group's series list before the filtered list is
                // read. Only series that pass it reach the public series list.
                _excludeNullsFilterSeriesList(group._getCartesianSeriesListData());
                ___seriesList.push(group._getCartesianFilteredSeriesListData().toArray());
            }
        }
        /// <summary>
        /// Adds series to each group's series list. With a detail encoding, the data is grouped by
        /// the detail field, and every group gets one series per detail value, built from that
        /// value's data slices. Without one, each group gets a single series over all of its own
        /// slices.
        /// </summary>
        protected void _createGroupSeriesList(List<ICartesianGroupData> groups)
        {
            ISingleFieldDetailEncodingDefinition detailEncodingDef = _getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
            if (!(detailEncodingDef is null))
            {
                // The query starts from the data source definition and applies the plot's filter
                // options, so series come only from rows that pass those filters.
                var query = _dataSource._getDataSourceDefinition()._buildQuery(_dataSource);
                // `ToList` copies the filter options into a new list, so pushes made here do not
                // reach the collection returned by `_buildQueryFilterOptions`.
                var filterDef = ((IEnumerable<IQueryFilterOption>)_buildQueryFilterOptions()).ToList();
                var groupByDef = new List<IQueryGroupByOption>();
                // 分组
                groupByDef.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailEncodingDef._dataFieldDefinition, detailEncodingDef._sortDefinition), null));
                // The callback runs for each grouping node the traversal visits. The inner loop
                // gives each group a series with the same detail key. With detail values A and B
                // and two groups, this yields four series, two in each group.
                _TreeNodeUtility._traverseDFS<IQueryGrouping>(query.filter(filterDef).groupBy(groupByDef).query().groups, (grouping, path) =>
                {
                    foreach (var group in groups)
                    {
                        var seriesData = _createSeries(group, new _DetailValue(detailEncodingDef, grouping.key), grouping._dataSlices);
                        var seriesListData = group._getCartesianSeriesListData();
                        seriesListData.push(seriesData);
                    }
                }, 0);
            }
            else
            {
                foreach (var group in groups)
                {
                    // Passing a null detail value makes this the group's only series, covering all
                    // the slices of the group.
                    var seriesData = _createSeries(group, null, group._dataSlices);
                    // `_createSeries` may return null; in that case the group is left with an
                    // empty series list on this path.
                    if (!(seriesData is null))
                    {
                        var seriesListData = group._getCartesianSeriesListData();
                        seriesListData.push(seriesData);
                    }
                }
            }
        }
        /// <summary>
        /// Queries the data source once per group and builds a point from each result row. Each
        /// point is added to the returned list, to its group's points and, when one is found, to
        /// the series whose detail key matches. Single-value encodings produce
        /// `_CartesianSingleAggregateValuePointDataModel` points; range encodings produce
        /// `_CartesianSingleRangeValuePointDataModel` points. Any other value encoding adds no
        /// points for that group.
        /// </summary>
        protected List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups)
        {
            ISingleFieldDetailEncodingDefinition detailEncoding = _getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
            List<ICartesianPointData> points = new List<ICartesianPointData>();
            // Every option list is a local variable, so filters and aggregates pushed for one
            // group's encoding never carry over to the next group.
            void doCreateAggregatedGroups(ICartesianGroupData group)
            {
                var filterDef = ((IEnumerable<IQueryFilterOption>)_buildQueryFilterOptions()).ToList();
                var query = _dataSource._getDataSourceDefinition()._buildQuery(_dataSource);
                var groupByDef = new List<IQueryGroupByOption>();
                var selectDef = new List<IQuerySelectOption>();
                // Data label, extend, tooltip and legend aggregates are requested with the y
                // value. This lets each result item carry the extra values read by
                // `_getExtendValues`.
                var aggregateDef = _buildDataLabelQueryAggregateOptions().Concat(_buildExtendQueryAggregateOptions()).Concat(_buildTooltipQueryAggregateOptions()).Concat(_buildLegendQueryAggregateOptions()).ToList();
                var valueDefinition = group._yValueDefinition();
                var yDimension = group._y();
                // Maps a detail key to its series so that a result row can find its series. Series
                // without a detail value are left out of the map.
                var valueSeriesMap = new _Map<DataValueType, ICartesianSeriesData>();
                foreach (var seriesData in group._getCartesianSeriesListData())
                {
                    if (!(seriesData._detailValue() is null))
                    {
                        valueSeriesMap._set(seriesData._detailValue()._key(), seriesData);
                    }
                }
                var yDimensionValueMap = new _Map<DataValueType, IDimensionValue>();
                // Existing dimension values are reused only on an ordinal y scale, so a point
                // whose value equals an axis value shares that value's instance. On other scales
                // every lookup misses, and each point gets a new `_DimensionValue` built from its
                // raw value.
                if (yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal)
                {
                    foreach (var yDimensionValue in yDimension._dimensionValues())
                    {
                        yDimensionValueMap._set(yDimensionValue.rawValue, yDimensionValue);
                    }
                }
                // One zero-valued dimension value is built per group, and every point of that
                // group receives the same instance as its first dimension argument.
                IDimensionValue defaultDimensionValue = new _DimensionValue((DataValueType)0.0, null, null);
                if (valueDefinition is IAggregateValueEncodingDefinition)
                {
                    var yDef = valueDefinition as IAggregateValueEncodingDefinition;
                    // With an aggregate set, the query returns aggregated rows: one per detail
                    // value when a detail encoding exists, otherwise ungrouped items.
                    if (!(yDef._aggregate is null))
                    {
                        if (detailEncoding != null)
                        {
                            groupByDef.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailEncoding._dataFieldDefinition, detailEncoding._sortDefinition), null));
                        }
                        aggregateDef.push(
                            _buildQueryAggregateOption(yDef._fieldDefinition, yDef._aggregate.Value));
                    }
                    else
                    {
                        // Without an aggregate, no group-by is added, so each source row comes
                        // back as its own item and becomes its own point. The detail field is
                        // selected so the row can be routed to its series.
                        selectDef.push(
                            _buildQuerySelectOption(yDef._fieldDefinition)
                        );
                        aggregateDef.push(
                            _buildQueryAggregateOption(yDef._fieldDefinition, Aggregate.None)
                        );
                        if (detailEncoding != null)
                        {
                            selectDef.push(
                                _buildQuerySelectOption(detailEncoding._dataFieldDefinition)
                            );
                        }
                    }
                    // Adds a value filter on the y field so that the query drops rows whose y
                    // value is null.
                    if (yDef._excludeNulls)
                    {
                        filterDef.push(
                            new _QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>() { yDef._fieldDefinition })
                        );
                    }
                    // The encoding's own filter is appended after the plot-level filters, with an
                    // empty field list.
                    if (!(yDef._filterDefinition is null))
                    {
                        filterDef.push(new _QueryFilterOption(yDef._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                    var result = query.filter(filterDef).groupBy(groupByDef).select(selectDef).aggregate(aggregateDef).query();
                    if (!(yDef._aggregate is null))
                    {
                        if (!(detailEncoding is null))
                        {
                            // Each detail group yields one point. Unlike the item loops below,
                            // this loop does not skip entries whose data slice list is empty.
                            foreach (var groupResult in result.groups)
                            {
                                // Aggregated values are read under the key built from the field
                                // and the aggregate, not under the plain field name.
                                var yValue = groupResult.item._get(_QueryUtility._buildAggregateFieldKey(yDef._fieldDefinition._getDataField(), yDef._aggregate.Value));
                                var dimensionValue = yDimensionValueMap._get(yValue);
                                if (dimensionValue is null)
                                {
                                    dimensionValue = new _DimensionValue(yValue, null, null);
                                }
                                _DetailValue detail = null;
                                // The first series is the default target. It is replaced below
                                // when a detail encoding is present.
                                ICartesianSeriesData seriesData = group._getCartesianSeriesListData().get(0);
                                if (!(detailEncoding is null))
                                {
                                    detail = new _DetailValue(detailEncoding, groupResult.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
                                    // A detail key with no matching series yields null. The point
                                    // is then still added to the group and to the list, but to no
                                    // series.
                                    seriesData = valueSeriesMap._get(detail._key());
                                }
                                var pointData = new _CartesianSingleAggregateValuePointDataModel<ICartesianGroupData>(group, groupResult._dataSlices, defaultDimensionValue, dimensionValue, detail, _getExtendValues(groupResult.item), groupResult.item);

                                if (!(seriesData is null))
                                {
                                    seriesData._getCartesianPointsData().push(pointData);
                                }
                                points.push(pointData);
                                group._getCartesianPointsData().push(pointData);
                            }
                        }
                        else
                        {
                            foreach (var item in result.items)
                            {
                                // Items with no data slices are skipped, so they create no point.
                                if (item._dataSlices._getLength() <= 0)
                                {
                                    continue;
                                }
                                var yValue = item.item._get(_QueryUtility._buildAggregateFieldKey(yDef._fieldDefinition._getDataField(), yDef._aggregate.Value));
                                var dimensionValue = yDimensionValueMap._get(yValue);
                                if (dimensionValue is null)
                                {
                                    dimensionValue = new _DimensionValue(yValue, null, null);
                                }
                                _DetailValue detail = null;
                                ICartesianSeriesData seriesData = group._getCartesianSeriesListData().get(0);
                                if (!(detailEncoding is null))
                                {
                                    detail = new _DetailValue(detailEncoding, item.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
                                    seriesData = valueSeriesMap._get(detail._key());
                                }
                                var pointData = new _CartesianSingleAggregateValuePointDataModel<ICartesianGroupData>(group, item._dataSlices, defaultDimensionValue, dimensionValue, detail, _getExtendValues(item.item), item.item);

                                if (!(seriesData is null))
                                {
                                    seriesData._getCartesianPointsData().push(pointData);
                                }
                                points.push(pointData);
                                group._getCartesianPointsData().push(pointData);
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in result.items)
                        {
                            if (item._dataSlices._getLength() <= 0)
                            {
                                continue;
                            }
                            // Non-aggregated rows hold the y value under the plain field name.
                            var yValue = item.item._get(yDef._fieldDefinition._getDataField()._getName());
                            var dimensionValue = yDimensionValueMap._get(yValue);
                            if (dimensionValue is null)
                            {
                                dimensionValue = new _DimensionValue(yValue, null, null);
                            }
                            _DetailValue detail = null;
                            ICartesianSeriesData seriesData = group._getCartesianSeriesListData().get(0);
                            if (!(detailEncoding is null))
                            {
                                detail = new _DetailValue(detailEncoding, item.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
                                seriesData = valueSeriesMap._get(detail._key());
                            }
                            var pointData = new _CartesianSingleAggregateValuePointDataModel<ICartesianGroupData>(group, item._dataSlices, defaultDimensionValue, dimensionValue, detail, _getExtendValues(item.item), item.item);

                            if (!(seriesData is null))
                            {
                                seriesData._getCartesianPointsData().push(pointData);
                            }
                            points.push(pointData);
                            group._getCartesianPointsData().push(pointData);
                        }
                    }
                }
                else if (valueDefinition is IRangeValueEncodingDefinition)
                {
                    // A range encoding produces two values per point, a lower and an upper bound,
                    // each aggregated from its own field.
                    var yDef = valueDefinition as IRangeValueEncodingDefinition;
                    if (!(detailEncoding is null))
                    {
                        groupByDef.push(
                            new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailEncoding._dataFieldDefinition, detailEncoding._sortDefinition), null)
                        );
                    }
                    var aggregate = yDef._aggregate;
                    // The encoding's aggregate is applied to both bounds when it is set. When it
                    // is null, the lower bound falls back to Min and the upper bound to Max. For
                    // example, no aggregate gives Min(lower) and Max(upper), while Sum gives Sum
                    // for both.
                    var lowerAggregate = _EnumExtension._toNonNullEnum<Aggregate>(aggregate, Aggregate.Min);
                    var upperAggregate = _EnumExtension._toNonNullEnum<Aggregate>(aggregate, Aggregate.Max);
                    aggregateDef.push(_buildQueryAggregateOption(yDef._lowerFieldDefinition, lowerAggregate));
                    aggregateDef.push(_buildQueryAggregateOption(yDef._upperFieldDefinition, upperAggregate));
                    // Called once, right after its definition. It reads the filter, group-by,
                    // select and aggregate lists that were prepared above.
                    void doCalculate()
                    {
                        if (yDef._excludeNulls)
                        {
                            // With null exclusion, a single value filter covers both the lower and
                            // upper fields.
                            filterDef.push(
                                new _QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>() { yDef._lowerFieldDefinition, yDef._upperFieldDefinition })
                            );
                        }
                        if (!(yDef._filterDefinition is null))
                        {
                            filterDef.push(new _QueryFilterOption(yDef._filterDefinition, new List<IDataFieldDefinition>()));
                        }
                        var result = query.filter(filterDef).groupBy(groupByDef).select(selectDef).aggregate(aggregateDef).query();
                        // These keys must use the same aggregates that were requested in the
                        // aggregate options; otherwise the lookups below would not find the
                        // values.
                        var lower = _QueryUtility._buildAggregateFieldKey(yDef._lowerFieldDefinition._getDataField(), lowerAggregate);
                        var upper = _QueryUtility._buildAggregateFieldKey(yDef._upperFieldDefinition._getDataField(), upperAggregate);
                        if (!(detailEncoding is null))
                        {
                            foreach (var groupResult in result.groups)
                            {
                                var lowerValue = groupResult.item._get(lower);
                                // Each bound is resolved on its own, so on an ordinal scale one
                                // bound can reuse an axis value while the other becomes a new
                                // dimension value.
                                var lowerDimensionValue = yDimensionValueMap._get(lowerValue);
                                if (lowerDimensionValue is null)
                                {
                                    lowerDimensionValue = new _DimensionValue(lowerValue, null, null);
                                }
                                var upperValue = groupResult.item._get(upper);
                                var upperDimensionValue = yDimensionValueMap._get(upperValue);
                                if (upperDimensionValue is null)
                                {
                                    upperDimensionValue = new _DimensionValue(upperValue, null, null);
                                }
                                _DetailValue detail = null;
                                ICartesianSeriesData seriesData = group._getCartesianSeriesListData().get(0);
                                if (!(detailEncoding is null))
                                {
                                    detail = new _DetailValue(detailEncoding, groupResult.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
                                    seriesData = valueSeriesMap._get(detail._key());
                                }
                                var pointData = new _CartesianSingleRangeValuePointDataModel<ICartesianGroupData>(group, groupResult._dataSlices, defaultDimensionValue, lowerDimensionValue, upperDimensionValue, detail, _getExtendValues(groupResult.item), groupResult.item);

                                if (!(seriesData is null))
                                {
                                    seriesData._getCartesianPointsData().push(pointData);
                                }
                                points.push(pointData);
                                group._getCartesianPointsData().push(pointData);
                            }
                        }
                        else
                        {
                            foreach (var item in result.items)
                            {
                                // As in the single-value path, items without data slices create no
                                // point.
                                if (item._dataSlices._getLength() <= 0)
                                {
                                    continue;
                                }
                                var lowerValue = item.item._get(lower);
                                var lowerDimensionValue = yDimensionValueMap._get(lowerValue);
                                if (lowerDimensionValue is null)
                                {
                                    lowerDimensionValue = new _DimensionValue(lowerValue, null, null);
                                }
                                var upperValue = item.item._get(upper);
                                var upperDimensionValue = yDimensionValueMap._get(upperValue);
                                if (upperDimensionValue is null)
                                {
                                    upperDimensionValue = new _DimensionValue(upperValue, null, null);
                                }
                                _DetailValue detail = null;
                                ICartesianSeriesData seriesData = group._getCartesianSeriesListData().get(0);
                                if (!(detailEncoding is null))
                                {
                                    detail = new _DetailValue(detailEncoding, item.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
                                    seriesData = valueSeriesMap._get(detail._key());
                                }
                                var pointData = new _CartesianSingleRangeValuePointDataModel<ICartesianGroupData>(group, item._dataSlices, defaultDimensionValue, lowerDimensionValue, upperDimensionValue, detail, _getExtendValues(item.item), item.item);

                                if (!(seriesData is null))
                                {
                                    seriesData._getCartesianPointsData().push(pointData);
                                }
                                points.push(pointData);
                                group._getCartesianPointsData().push(pointData);
                            }
                        }
                    }
                    doCalculate();
                }
            }
            // Groups are processed in list order, so the returned points are ordered group by
            // group, following each query's result order.
            groups.ForEach(group => { doCreateAggregatedGroups(group); });
            return points;
        }
    }
}
