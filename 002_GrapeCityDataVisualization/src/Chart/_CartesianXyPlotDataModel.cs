/*
 * Builds the data model for a Cartesian plot whose x and y positions both come from data fields.
 * _initialize sets the order: one group per value encoding (each with its own x and y dimension),
 * then the series of every group, then the points, then the null-excluding series filter. Points
 * are placed by looking up series already attached to each group, so series must exist before
 * _createPoints runs. Results are kept in the inherited ___groups, ___seriesList and ___points
 * fields, and every query runs against the shared data source and plugin collection.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    
    /// <summary>
    /// Specialises the generic Cartesian data model for XY plots, with one group per value encoding
    /// and data-driven values on both axes.
    /// </summary>
    public class _CartesianXyPlotDataModel : _CartesianPlotDataModel<ICartesianPlotDefinition>
    {
        public _CartesianXyPlotDataModel(ICartesianPlotDefinition definition, IDataSource dataSource, PluginCollection pluginCollection) : base(definition, dataSource, pluginCollection)
        {
        }

        /// <summary>
        /// Value encodings map to groups one-to-one and in order, so an empty encoding list gives
        /// an empty group list. Each group gets the model's full _dataSlices. Its x dimension comes
        /// from the value encoding's x field encoding, which is null for encodings that are not
        /// XY-style.
        /// </summary>
        protected List<ICartesianGroupData> _createGroups()
        {
            var groups = new List<ICartesianGroupData>();
            var genericEncodingsDefinition = this._definition._getGenericEncodingsDefinition();
            var valueDefinitions = genericEncodingsDefinition._getValueEncodingDefinitions();
            for (var i = 0; i < valueDefinitions.Length; i++)
            {
                var valueDefinition = valueDefinitions[i];
                var xDimension = this._createXDimension(this._getXFieldEncodingDefinition(valueDefinition), this._dataSource);
                var yDimension = this._createYDimension(valueDefinition, this._dataSource);
                groups.push(this._createGroup(xDimension, yDimension, this._getXFieldEncodingDefinition(valueDefinition), valueDefinition, this._dataSlices));
            }
            return groups;
        }

        /// <summary>
        /// The group list is stored only after its series and before its points are built. The
        /// model's series list is refilled on each call.
        /// </summary>
        public override void _initialize()
        {
            var groups = this._createGroups();
            this.___seriesList = new List<ICartesianSeriesData>();
            this._createGroupSeriesList(groups);
            this.___groups = groups;
            this.___points = this._createPoints(groups);
            foreach (var group in groups)
            {
                // Runs the null-exclusion filter over the group's complete series list. The
                // filtered list read on the next line is the one that enters the model-wide series
                // list.
                this._excludeNullsFilterSeriesList(group._getCartesianSeriesListData());
                this.___seriesList.push(group._getCartesianFilteredSeriesListData().toArray());
            }
        }

        /// <summary>
        /// With a cluster/stack detail encoding, one grouped query is run and every group gets one
        /// series per detail value, carrying that value's slices. With 2 groups and 3 detail values
        /// this gives up to 6 series, 3 per group. Without a detail encoding, each group gets one
        /// series with a null detail value and the group's own slices. A null result from
        /// _createSeries adds nothing.
        /// </summary>
        protected void _createGroupSeriesList(List<ICartesianGroupData> groups)
        {
            var genericEncodingsDefinition = this._definition._getGenericEncodingsDefinition();
            var detailEncodingDefinition = genericEncodingsDefinition._getClusterOrStackDetailEncodingDefinition();

            if (detailEncodingDefinition != null)
            {
                // A fresh query builder is taken from the default built-in set, bound to this
                // model's data source and plugins.
                var queryBuilder = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()
                    ._dataSourceQuery(this._dataSource, null, this._pluginCollection);
                var queryFilters = new List<IQueryFilterOption>();
                var queryGroupBys = new List<IQueryGroupByOption>();
                queryGroupBys.push(
                new QueryGroupByOption(
                    new _GroupingDefinition(detailEncodingDefinition._dataFieldDefinition,
                        detailEncodingDefinition._sortDefinition)));
                // The plot's own filters apply here too, so only rows that survive them produce
                // detail series.
                queryFilters.push((this._buildQueryFilterOptions()).toArray());
                // The callback runs for each visited grouping node and ignores the depth argument.
                // The grouping key becomes the series' detail value, so series in different groups
                // that share a detail value also share its key.
                _TreeNodeUtility._traverseDFS(
                    queryBuilder.filter(queryFilters)
                    .groupBy(queryGroupBys)
                    .query().groups,
                    (grouping, depth) =>
                    {
                        foreach (var group in groups)
                        {
                            var seriesData = this._createSeries(group, new _DetailValue(detailEncodingDefinition, grouping.key), grouping._dataSlices);
                            if (seriesData != null)
                            {
                                group._getCartesianSeriesListData().push(seriesData);
                            }
                        }
                    },
                    0);
                // Returning here keeps the detail path from also adding the single null-detail
                // series built below.
                return;
            }

            foreach (var group in groups)
            {
                var seriesData = this._createSeries(group, null, group._dataSlices);
                if (seriesData != null)
                {
                    group._getCartesianSeriesListData().push(seriesData);
                }
            }
        }

        /// <summary>
        /// For each group, one query selects the x, y and (if present) detail fields, and each
        /// non-empty result row becomes a point. The point is appended to its series, to the group
        /// and to the returned list.
        /// </summary>
        protected virtual List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups)
        {
            var detailEncodingDefinition = this._definition._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
            var points = new List<ICartesianPointData>();

            foreach (var group in groups)
            {
                var xDimension = group._x();
                var yDimension = group._y();

                // Only series that have a detail value are indexed here. If two series share a
                // key, the later one wins.
                var seriesMap = new _Map<DataValueType, ICartesianSeriesData>();

                foreach (var series in group._getCartesianSeriesListData())
                {
                    if (series._detailValue() != null)
                    {
                        seriesMap._set(series._detailValue()._key(), series);
                    }
                }

                var xDimensionValueMap = new _Map<DataValueType, IDimensionValue>();
                // Only ordinal axes are indexed, so their points reuse the dimension's own value
                // objects. On other scale types the map stays empty and every point gets a new
                // value.
                if (xDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal)
                {
                    foreach (var value in xDimension._dimensionValues())
                    {
                        xDimensionValueMap._set(value.rawValue, value);
                    }
                }

                var yDimensionValueMap = new _Map<DataValueType, IDimensionValue>();
                if (yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal)
                {
                    foreach (var value in yDimension._dimensionValues())
                    {
                        yDimensionValueMap._set(value.rawValue, value);
                    }
                }

                // If either cast fails, the branch below is skipped and the group contributes no
                // points.
                var xEncodingDefinition = group._xEncodingDefinition() as IXFieldEncodingDefinition;
                var yValueDefinition = group._yValueDefinition() as IXyValueEncodingDefinition;

                var queryBuilder = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()
                    ._dataSourceQuery(this._dataSource, null, this._pluginCollection);
                var queryFilters = new List<IQueryFilterOption>();
                var querySelects = new List<IQuerySelectOption>();
                var queryAggregates = new List<IQueryAggregateOption>();

                if (xEncodingDefinition != null && yValueDefinition != null)
                {
                    querySelects.push(new QuerySelectOption(xEncodingDefinition._getXDataFieldDefinition()));
                    querySelects.push(new QuerySelectOption(yValueDefinition._getDataFieldDefinition()));
                    if (detailEncodingDefinition != null)
                    {
                        querySelects.push(new QuerySelectOption(detailEncodingDefinition._dataFieldDefinition));
                    }
                    // Each exclude-nulls flag adds a value filter on just its own field, so nulls
                    // can be dropped on one axis and kept on the other.
                    if (xEncodingDefinition._excludeNulls)
                    {
                        queryFilters.push(
                        new QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>()
                        {
                            xEncodingDefinition._getXDataFieldDefinition()
                        }));
                    }
                    if (yValueDefinition._excludeNulls)
                    {
                        queryFilters.push(new QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>()
                    {
                        yValueDefinition._getDataFieldDefinition()
                    }));
                    }
                    if (yValueDefinition._filterDefinition != null)
                    {
                        queryFilters.push(new QueryFilterOption(yValueDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                    // Requests the raw y field without aggregation. The alias is the string form
                    // of Aggregate.None, an underscore and the field name; for a field named Sales
                    // it ends in "_Sales". Legend, extend, data label and tooltip aggregates are
                    // then appended.
                    queryAggregates.push(new QueryAggregateOption(yValueDefinition._getDataFieldDefinition(), Aggregate.None, _EnumUtility._toStringFromAggregate(Aggregate.None) + "_" + yValueDefinition._getDataFieldDefinition()._getFieldName()));
                    queryAggregates.push(this._buildLegendQueryAggregateOptions().toArray());
                    queryAggregates.push(this._buildExtendQueryAggregateOptions().toArray());
                    queryAggregates.push(this._buildDataLabelQueryAggregateOptions().toArray());
                    queryAggregates.push(this._buildTooltipQueryAggregateOptions().toArray());
                    queryFilters.push(this._buildQueryFilterOptions().toArray());
                    foreach (var dataSlice in queryBuilder
                             .filter(queryFilters)
                             .select(querySelects)
                             .aggregate(queryAggregates)
                             .query().items)
                    {
                        // Rows that carry no underlying slices are skipped and produce no point.
                        if (dataSlice._dataSlices._getLength() <= 0)
                        {
                            continue;
                        }

                        var xValue = dataSlice.item._get(xEncodingDefinition._getXDataFieldDefinition()._getFieldName());
                        // A raw x value that is absent from the ordinal map (or any value on a
                        // non-ordinal axis) is wrapped in a new dimension value.
                        var xDimensionValue = xDimensionValueMap._get(xValue);
                        if (xDimensionValue == null)
                        {
                            xDimensionValue = new _DimensionValue(xValue);
                        }

                        var yValue = dataSlice.item._get(yValueDefinition._getDataFieldDefinition()._getFieldName());
                        var yDimensionValue = yDimensionValueMap._get(yValue);
                        if (yDimensionValue == null)
                        {
                            yDimensionValue = new _DimensionValue(yValue);
                        }

                        IDetailValue detailValue = null;
                        // Without a detail encoding, the first series in the group is the one
                        // created in _createGroupSeriesList.
                        var series = group._getCartesianSeriesListData().get(0);

                        if (detailEncodingDefinition != null)
                        {
                            detailValue = new _DetailValue(detailEncodingDefinition, dataSlice.item._get(detailEncodingDefinition._dataFieldDefinition._getFieldName()));
                            // A detail value that has no matching series yields null here.
                            series = seriesMap._get(detailValue._key());
                        }

                        var point = new _CartesianXyValuePointDataModel<ICartesianGroupData>(group, dataSlice._dataSlices, xDimensionValue,
                            yDimensionValue, detailValue, this._getExtendValues(dataSlice.item), dataSlice.item);

                        // If the point has no series, it is still added to the group and to the
                        // model-wide list.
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
        /// Returns the x field encoding only for XY-style value encodings. For any other encoding
        /// it returns null, and that null is passed straight to _createXDimension.
        /// </summary>
        protected IXFieldEncodingDefinition _getXFieldEncodingDefinition(IValueEncodingDefinition valueDefinition)
        {
            if (valueDefinition is IXyStyleValueEncodingDefinition)
            {
                return (valueDefinition as IXyStyleValueEncodingDefinition)._getXFieldEncodingDefinition();
            }
            return null;
        }
    }
}
