/*
 * Builds the points of a stock cartesian category plot, whose value encoding is either
 * high/low/open/close or a single transaction field. For each group, `_createPoints` caches the X
 * and Y dimension values when those scales are not continuous. It then runs one data source query
 * that groups by the mirror detail, the detail and the category fields and reads the raw stock
 * values with `Aggregate.None`. `_buildPointsByGrouping` turns each leaf grouping into a point and
 * buckets it under a hash of its X value. The buckets are then drained in the depth-first order of
 * the leaf category models. X and Y dimensions come from a stock dimension builder first and from
 * the base model only when that builder returns null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Cartesian category data model for stock plots that reads raw per-row values through queries
    /// instead of summarising them.
    /// </summary>
    public class _StockCartesianCategoryPlotDataModel: _CartesianCategoryPlotDataModel<ICartesianPlotDefinition>
    {
        public _StockCartesianCategoryPlotDataModel(ICartesianPlotDefinition definition, IDataSource dataSource, PluginCollection pluginCollection, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition)
            : base(definition,dataSource, pluginCollection, categoryEncodingDefinition)
        {

        }

        /// <summary>
        /// Runs one query per group and returns every created point in category order; each point
        /// is also pushed into that group's own point list.
        /// </summary>
        protected override List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups)
        {
            var categoryEncodingDefinition = this._definition._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            // The category fields in reverse order of their definition; group-bys are added in
            // this order, and the last entry is used below as an extra raw aggregate.
            var categoryDataFieldDefinitions = categoryEncodingDefinition._dataFieldDefinitions.slice().reverse();
            var detailEncodingDefinition = this._definition._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
            var mirrorDetailEncodingDefinition = this._getMirrorDetailEncodingDefinition();

            var points = new List<ICartesianPointData>();

            foreach (var group in groups)
            {
                var xDimension = group._x();
                var yDimension = group._y();
                // Keys are built with `_generateHashKey` from the value's keys and raw value, the
                // same scheme used for the point buckets and the category model lookup, so X
                // values can be matched across all three.
                var cachedXDimensionValues = new _Map<DataValueType, IDimensionValue>();
                // Continuous scales have no discrete values to cache, so the map stays empty for
                // them.
                if (xDimension._getDefinition()._getDefaultScaleType() != ScaleType.Continuously)
                {
                    xDimension._dimensionValues().forEach(v =>
                    {
                        var key = this._generateHashKey(v._keys, v.rawValue);
                        cachedXDimensionValues._set(key, v);
                    });
                }
                // Unlike the X cache, the Y cache is keyed by the raw value alone.
                var cachedYDimensionValues = new _Map<DataValueType, IDimensionValue>();
                if (yDimension._getDefinition()._getDefaultScaleType() != ScaleType.Continuously)
                {
                    yDimension._dimensionValues().forEach(v =>
                    {
                        var key = v.rawValue;
                        cachedYDimensionValues._set(key, v);
                    });
                }

                var groupBys = new List<QueryGroupByOption>();
                var filterBys = new List<QueryFilterOption>();
                var aggregates = new List<QueryAggregateOption>();

                // A fresh query object is made for each group, so filters, group-bys and
                // aggregates never carry over between groups.
                var query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(this._dataSource, null, this._pluginCollection);
                // Group-by order sets the nesting of `result.groups`: mirror detail keys at the
                // top, then detail keys, then one level per category field. The reading code below
                // depends on this order.
                if (mirrorDetailEncodingDefinition != null)
                {
                    groupBys.push(new QueryGroupByOption(new _GroupingDefinition(mirrorDetailEncodingDefinition._dataFieldDefinition,
                                                                                 mirrorDetailEncodingDefinition._sortDefinition,
                                                                                 null,
                                                                                 null)));
                }

                if (detailEncodingDefinition != null)
                {
                    groupBys.push(new QueryGroupByOption(new _GroupingDefinition(detailEncodingDefinition._dataFieldDefinition,
                                                                                 detailEncodingDefinition._sortDefinition)));
                }


                // When nulls are excluded, a category filter is applied over all category fields.
                if (categoryEncodingDefinition._excludeNulls)
                {
                    filterBys.push(new QueryFilterOption(_FilterDefinition._categoryFilter, categoryDataFieldDefinitions));
                }

                if (categoryEncodingDefinition._filterDefinition != null)
                {
                    filterBys.push(new QueryFilterOption(categoryEncodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                }

                foreach (var categoryDataFieldDefinition in categoryDataFieldDefinitions)
                {
                    groupBys.push(new QueryGroupByOption(new _GroupingDefinition(categoryDataFieldDefinition, categoryEncodingDefinition._sortDefinition, null, categoryEncodingDefinition._dateMode)));
                }

                var valueEncodingDefinition = group._yValueDefinition();
                // Each present HLOC field is fetched unaggregated under the name "aggregate string
                // + `_UniqueSymbolSeed` + field name". `_createYDimensionValues` rebuilds exactly
                // this name to read the value back from `grouping.item`, so both formulas must
                // stay identical.
                if (valueEncodingDefinition is IHlocStockValueEncodingDefinition)
                {
                    var encodingDefinition = valueEncodingDefinition as IHlocStockValueEncodingDefinition;
                    var dataFieldDefinition = encodingDefinition._highFieldDefinition;
                    var aggregate = Aggregate.None;
                    // A missing field adds no aggregate; the reading side then stores a null in
                    // that slot.
                    if (dataFieldDefinition != null)
                    {
                        var aggregateName = _EnumUtility._toStringFromAggregate(aggregate) + _UniqueSymbolSeed + dataFieldDefinition._getFieldName();
                        aggregates.push(new QueryAggregateOption(dataFieldDefinition, aggregate, aggregateName));
                    }

                    dataFieldDefinition = encodingDefinition._lowFieldDefinition;
                    if (dataFieldDefinition != null)
                    {
                        var aggregateName = _EnumUtility._toStringFromAggregate(aggregate) + _UniqueSymbolSeed + dataFieldDefinition._getFieldName();
                        aggregates.push(new QueryAggregateOption(dataFieldDefinition, aggregate, aggregateName));
                    }

                    dataFieldDefinition = encodingDefinition._openFieldDefinition;
                    if (dataFieldDefinition != null)
                    {
                        var aggregateName = _EnumUtility._toStringFromAggregate(aggregate) + _UniqueSymbolSeed + dataFieldDefinition._getFieldName();
                        aggregates.push(new QueryAggregateOption(dataFieldDefinition, aggregate, aggregateName));
                    }

                    dataFieldDefinition = encodingDefinition._closeFieldDefinition;
                    if (dataFieldDefinition != null)
                    {
                        var aggregateName = _EnumUtility._toStringFromAggregate(aggregate) + _UniqueSymbolSeed + dataFieldDefinition._getFieldName();
                        aggregates.push(new QueryAggregateOption(dataFieldDefinition, aggregate, aggregateName));
                    }

                    // The value encoding's own filter is added alongside the category filters.
                    if (encodingDefinition._filterDefinition != null)
                    {
                        filterBys.push(new QueryFilterOption(encodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                }
                else if (valueEncodingDefinition is ITransactionStockValueEncodingDefinition)
                {
                    // The transaction field is used without a null check, so this definition must
                    // always supply it.
                    var encodingDefinition = valueEncodingDefinition as ITransactionStockValueEncodingDefinition;
                    var dataFieldDefinition = encodingDefinition._transactionDataFieldDefinition;
                    var aggregate = Aggregate.None;
                    var aggregateName = _EnumUtility._toStringFromAggregate(aggregate) + _UniqueSymbolSeed + dataFieldDefinition._getFieldName();
                    aggregates.push(new QueryAggregateOption(dataFieldDefinition, aggregate, aggregateName));
                }

                // Requires at least one category field; with none, `Count - 1` is -1.
                var lastCategoryDataFieldDefinition = categoryDataFieldDefinitions[categoryDataFieldDefinitions.Count - 1];

                // The raw value of that category field is also fetched under the same naming
                // scheme.
                aggregates.push(new QueryAggregateOption(lastCategoryDataFieldDefinition, Aggregate.None, _EnumUtility._toStringFromAggregate(Aggregate.None) + _UniqueSymbolSeed + lastCategoryDataFieldDefinition._getFieldName()));
                // Legend, data label, tooltip and extend aggregates, plus the base model's extra
                // filters, are appended after the stock values.
                aggregates.push(this._buildLegendQueryAggregateOptions().toArray());
                aggregates.push(this._buildDataLabelQueryAggregateOptions().toArray());
                aggregates.push(this._buildTooltipQueryAggregateOptions().toArray());
                aggregates.push(this._buildExtendQueryAggregateOptions().toArray());
                filterBys.push(this._buildQueryFilterOptions().toArray());

                // Filters, group-bys and aggregates are all set before `query()` runs the query.
                QueryResult result = query
                    .filter(filterBys)
                    .groupBy(groupBys)
                    .aggregate(aggregates)
                    .query();

                List<IQueryGrouping> groupings = new List<IQueryGrouping>();
                // For a mirror group, only the top-level grouping whose key equals the group's
                // mirror key is used, and its children are taken. If no key matches, `groupings`
                // stays empty and the group gets no points.
                if (mirrorDetailEncodingDefinition != null && group is ICartesianMirrorGroupData)
                {
                    foreach (var item in result.groups)
                    {
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(item.key, (group as ICartesianMirrorGroupData)._mirrorDimension()._key()))
                        {
                            groupings = item._getChildren();
                            break;
                        }
                    }
                }
                else
                {
                    groupings = result.groups;
                }

                // Maps an X hash key to all points for that X value, in the order they were built.
                var pointsMap = new _Map<DataValueType, List<ICartesianPointData>>();
                // With a detail encoding, each grouping at this level is one detail value, and its
                // children hold the category levels.
                if (detailEncodingDefinition != null)
                {
                    foreach (var grouping in groupings)
                    {
                        var detailValue = new _DetailValue(detailEncodingDefinition, grouping.key);
                        this._buildPointsByGrouping(group, detailValue, grouping._getChildren(), categoryDataFieldDefinitions, xDimension, yDimension, cachedXDimensionValues, cachedYDimensionValues, pointsMap);
                    }
                }
                else
                {
                    this._buildPointsByGrouping(group, null, groupings, categoryDataFieldDefinitions, xDimension, yDimension, cachedXDimensionValues, cachedYDimensionValues, pointsMap);
                }

                // Only leaf category models are visited. Points whose X key matches no leaf are
                // never emitted, and several points on one leaf, such as one per detail value, are
                // emitted in insertion order.
                _TreeNodeUtility._traverseDFS<ICategoryDataModel>(this._categoryModels, (categoryModel, index) => {
                    if (categoryModel._getChildren().Count > 0)
                    {
                        return;
                    }

                    var pointData = pointsMap._get(this._generateHashKey(categoryModel._getKeys(), categoryModel.key));
                    if (pointData != null)
                    {
                        foreach (var point in pointData)
                        {
                            points.push(point);
                            group._getCartesianPointsData().push(point);
                        }
                    }
                }, 0);
            }

            return points;
        }

        /// <summary>
        /// Walks the query grouping tree depth-first and turns only the leaf groupings into points,
        /// since only they carry the full category path and the fetched row values.
        /// </summary>
        protected override void _buildPointsByGrouping(ICartesianGroupData group, IDetailValue detailValue, List<IQueryGrouping> groupings, List<IDataFieldDefinition> categoryDataFieldDefinitions, IDimension xDimension, IDimension yDimension, _Map<DataValueType, IDimensionValue> cachedXDimensionValues, _Map<DataValueType, IDimensionValue> cachedYDimensionValues, _Map<DataValueType, List<ICartesianPointData>> pointsMap)
        {
            _TreeNodeUtility._traverseDFS<IQueryGrouping>(groupings, (queryGrouping, index) => {
                if (queryGrouping._getChildren().Count > 0)
                {
                    return;
                }

                // The X value is resolved by the base model from the grouping's category path and
                // the cached X values.
                var xValue = this._getXDimensionValue(queryGrouping, categoryDataFieldDefinitions, xDimension, cachedXDimensionValues);
                var yDimensionValues = this._createYDimensionValues(queryGrouping, group._yValueDefinition(), yDimension, cachedYDimensionValues);

                // `queryGrouping.item` holds the aggregates fetched above, including the extend
                // values.
                var point = this._createPoint(group, queryGrouping._dataSlices, xValue, yDimensionValues, detailValue, queryGrouping.item);

                // Null points, from a missing X or Y value or a non-HLOC value definition, are not
                // bucketed.
                if (point != null)
                {
                    var hashKey = this._generateHashKey(xValue._keys, xValue.rawValue);
                    var pointData = pointsMap._get(hashKey);
                    if (pointData == null)
                    {
                        pointData = new List<ICartesianPointData>();
                        pointsMap._set(hashKey, pointData);
                    }
                    pointData.push(point);
                }
            }, 0);
        }

        /// <summary>
        /// Returns Y values in the fixed slot order high, low, open, close, read from the grouping
        /// row by the same aggregate names the query used. An encoding that is neither HLOC nor
        /// transaction yields an empty list, so no point can be made from it.
        /// </summary>
        private List<IDimensionValue> _createYDimensionValues(IQueryGrouping grouping, IValueEncodingDefinition valueEncodingDefinition, IDimension yDimension, _Map<DataValueType, IDimensionValue> cachedYDimensionValues)
        {
            var dataValueTypeKeys = new List<DataValueType>();
            if (valueEncodingDefinition is IHlocStockValueEncodingDefinition)
            {
                var encodingDefinition = valueEncodingDefinition as IHlocStockValueEncodingDefinition;
                var dataFieldDefinitions = new List<IGenericDataFieldDefinition<INumberDataField>>();
                // All four fields are listed, even null ones, so each value keeps its slot
                // position.
                dataFieldDefinitions.Add(encodingDefinition._highFieldDefinition);
                dataFieldDefinitions.Add(encodingDefinition._lowFieldDefinition);
                dataFieldDefinitions.Add(encodingDefinition._openFieldDefinition);
                dataFieldDefinitions.Add(encodingDefinition._closeFieldDefinition);

                var aggregate = Aggregate.None;
                foreach (var dataFieldDefinition in dataFieldDefinitions)
                {
                    if (dataFieldDefinition != null)
                    {
                        var aggregateName = _EnumUtility._toStringFromAggregate(aggregate) + _UniqueSymbolSeed + dataFieldDefinition._getFieldName();
                        dataValueTypeKeys.push(grouping.item._get(aggregateName));
                    }
                    else
                    {
                        // A null placeholder keeps the slot for a missing field.
                        DataValueType noneDataValueType = null;
                        dataValueTypeKeys.push(noneDataValueType);
                    }
                }
            }
            else if (valueEncodingDefinition is ITransactionStockValueEncodingDefinition)
            {
                var encodingDefinition = valueEncodingDefinition as ITransactionStockValueEncodingDefinition;
                var dataFieldDefinition = encodingDefinition._transactionDataFieldDefinition;
                var aggregate = Aggregate.None;
                var aggregateName = _EnumUtility._toStringFromAggregate(aggregate) + _UniqueSymbolSeed + dataFieldDefinition._getFieldName();
                var dataValueType = grouping.item._get(aggregateName);
                // A transaction has one value, so it fills all four slots; for example, a value of
                // 12 gives high = low = open = close = 12.
                dataValueTypeKeys.push(dataValueType);
                dataValueTypeKeys.push(dataValueType);
                dataValueTypeKeys.push(dataValueType);
                dataValueTypeKeys.push(dataValueType);
            }

            var yDimensionValues = new List<IDimensionValue>();
            foreach (var dataValue in dataValueTypeKeys)
            {
                yDimensionValues.push(new _DimensionValue(dataValue));
            }

            // For a discrete Y scale, each value is swapped for every dimension value whose raw
            // value is equal. A value with no match, such as a null placeholder when no null entry
            // exists, is dropped, and a value with several matches is added more than once, so the
            // four-slot layout can change here.
            if (yDimension._getDefinition()._getDefaultScaleType() != ScaleType.Continuously)
            {
                var cachedYDimensionValuesList = new List<IDimensionValue>();
                foreach (var yValue in yDimensionValues)
                {
                    foreach (var cachedValue in yDimension._dimensionValues())
                    {
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(yValue.rawValue, cachedValue.rawValue))
                        {
                            cachedYDimensionValuesList.push(cachedValue);
                        }
                    }
                }

                yDimensionValues = cachedYDimensionValuesList;
            }

            return yDimensionValues;
        }

        /// <summary>
        /// Uses the first X axis option, or null when there is none, and falls back to the base
        /// dimension when the stock builder returns null.
        /// </summary>
        protected override IDimension _createXDimension(IEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var stockDimensionBuilder = new _StockDimensionBuilder();
            var xAxisOptions = this._definition._axisOptions.filter(a => a.type == AxisType.X);
            var dimension = stockDimensionBuilder.build(encodingDefinition, xAxisOptions.Count > 0 ? xAxisOptions[0] : null);
            if (dimension != null)
            {
                return dimension;
            }

            return base._createXDimension(encodingDefinition, dataSource);
        }

        /// <summary>
        /// Same as the X case, but with the first Y axis option.
        /// </summary>
        protected override IDimension _createYDimension(IEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var stockDimensionBuilder = new _StockDimensionBuilder();
            var yAxisOptions = this._definition._axisOptions.filter(a => a.type == AxisType.Y);
            var dimension = stockDimensionBuilder.build(encodingDefinition, yAxisOptions.Count > 0 ? yAxisOptions[0] : null);
            if (dimension != null)
            {
                return dimension;
            }

            return base._createYDimension(encodingDefinition, dataSource);
        }

        /// <summary>
        /// A point needs an X value and at least one Y value; this is the only check made before
        /// building a point.
        /// </summary>
        protected bool _canCreatePoint(IDimensionValue xValue, List<IDimensionValue> yValues)
        {
            if (xValue != null && yValues.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only an HLOC value definition produces a `_StockValuePointDataModel`. A transaction or
        /// missing definition returns null, so those groupings add no points here.
        /// </summary>
        protected ICartesianPointData _createPoint(ICartesianGroupData group, IDataSlices dataSlices, IDimensionValue xValue, List<IDimensionValue> yValues, IDetailValue detailValue, _Map<string, DataValueType> aggregateValues = null)
        {
            if (!this._canCreatePoint(xValue, yValues))
            {
                return null;
            }
            var valueEncodingDefinition = group._yValueDefinition();
            if (valueEncodingDefinition != null)
            {
                if (valueEncodingDefinition is IHlocStockValueEncodingDefinition)
                {
                    // The string formatting plugin is resolved again for every point created.
                    var stringFormattingPlugin = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._pluginCollection);
                    // `aggregateValues` is the grouping row, and the extend values are drawn from
                    // it for the point.
                    return new _StockValuePointDataModel(group, dataSlices, xValue, yValues, detailValue, stringFormattingPlugin, this._getExtendValues(aggregateValues), aggregateValues);
                }
            }


            return null;
        }
    }
}
