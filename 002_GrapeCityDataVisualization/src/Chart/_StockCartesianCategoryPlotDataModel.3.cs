/*
 * Builds the point data for stock plots (high, low, open and close values) on a cartesian category
 * chart. For every group, _createPoints builds a data-source query that groups by the optional
 * mirror detail, the optional cluster or stack detail and the category fields, and aggregates the
 * value fields. _buildPointsByGrouping walks the query result, turns each leaf grouping into a
 * point through __buildYDimensionValues and _createPoint, and stores it under the hash key of its
 * x value. _createPoints then reads those buckets back in the depth-first order of the category
 * models, which sets the order of the returned points. The x and y dimensions come from
 * _StockDimensionBuilder with the first matching axis option, and fall back to the base class when
 * the builder returns null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    
    /// <summary>
    /// Category data model whose points hold a list of y values per x value instead of a single
    /// one, built from the stock value encodings of each group's y value definition.
    /// </summary>
    public class _StockCartesianCategoryPlotDataModel<TDefinition>
        :
        _CartesianCategoryPlotDataModel<TDefinition>
        where TDefinition : class, ICartesianPlotDefinition, IPlotDefinitionWithSupportMirror
    {

        public _StockCartesianCategoryPlotDataModel(TDefinition definition, IDataSource dataSource, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition) : base(definition, dataSource, categoryEncodingDefinition)
        {
        }
        /// <summary>
        /// Runs one query per group and returns every point made, in category-model order. It also
        /// appends each point to the group's own point list, so calling it twice on the same groups
        /// adds the points to those lists twice.
        /// </summary>
        protected override List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups)
        {
            var __this = this;
            var points = new List<ICartesianPointData>();
            var categoryEncodingDefinition = this._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            // The reversed list is used both for the category group-by options and later for
            // reading x values. Its last element is the first field of the encoding's own list:
            // for fields [Year, Month], the list becomes [Month, Year] and Year is the last
            // element.
            var categoryDataFieldDefinitions = categoryEncodingDefinition._dataFieldDefinitions.slice().reverse();
            var clusterOrStackDetailEncodingDefinition = this._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
            var mirrorDetailEncodingDefinition = this._getMirrorDetailEncodingDefinition();
            groups.ForEach((group) =>
            {
                var xDimension = group._x();
                var yDimension = group._y();
                // Keys are built by _generateHashKey from the value's keys and raw value, the same
                // scheme used when points are bucketed and when category leaves look them up, so
                // the three must stay in step. A hierarchical x scale leaves the cache empty.
                var cachedXDimensionValues = new _Map<DataValueType, IDimensionValue>();
                if ((xDimension._getDefinition()._getDefaultScaleType() != ScaleType.Hierarchical))
                {
                    xDimension._dimensionValues().ForEach((s) =>
                    {
                        cachedXDimensionValues._set(__this._generateHashKey(s._keys, s.rawValue), s);
                    });
                }
                // Unlike the x cache, this one is keyed by raw value alone.
                var cachedYDimensionValues = new _Map<DataValueType, IDimensionValue>();
                if ((yDimension._getDefinition()._getDefaultScaleType() != ScaleType.Hierarchical))
                {
                    yDimension._dimensionValues().ForEach((s) =>
                    {
                        cachedYDimensionValues._set(s.rawValue, s);
                    });
                }
                var dataFilterOptions = new List<IQueryFilterOption>();
                var dataGroupByOptions = new List<IQueryGroupByOption>();
                var dataAggregateOptions = new List<IQueryAggregateOption>();
                {
                    // The group-by options are pushed from outermost to innermost: mirror detail,
                    // then cluster or stack detail, then categories. The result-walking code below
                    // relies on this nesting, taking the mirror level first and the detail level
                    // second.
                    var query = __this._dataSource._getDataSourceDefinition()._buildQuery(__this._dataSource);
                    if ((mirrorDetailEncodingDefinition != null))
                    {
                        dataGroupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(mirrorDetailEncodingDefinition._dataFieldDefinition, mirrorDetailEncodingDefinition._sortDefinition, null, null), binningArrayOption: null));
                    }
                    if ((clusterOrStackDetailEncodingDefinition != null))
                    {
                        dataGroupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(clusterOrStackDetailEncodingDefinition._dataFieldDefinition, clusterOrStackDetailEncodingDefinition._sortDefinition, null, null), binningArrayOption: null));
                    }
                    // When nulls are excluded, the null-category filter is applied over all
                    // category fields.
                    if ((categoryEncodingDefinition._excludeNulls))
                    {
                        dataFilterOptions.push(new _QueryFilterOption(_FilterDefinition._categoryFilter, categoryDataFieldDefinitions));
                    }
                    if ((categoryEncodingDefinition._filterDefinition != null))
                    {
                        dataFilterOptions.push(new _QueryFilterOption(categoryEncodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                    categoryDataFieldDefinitions.ForEach((p) =>
                    {
                        dataGroupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(p, categoryEncodingDefinition._sortDefinition, null, categoryEncodingDefinition._dateMode), binningArrayOption: null));
                    });
                    var yValueDefinition = group._yValueDefinition();
                    // The aggregate kinds here must match those read back in
                    // __buildYDimensionValues, or the field keys will not be found: high with H,
                    // low with L, open with First and close with C.
                    if (yValueDefinition is IHlocStockValueEncodingDefinition highStockValueDefinition)
                    {
                        var highFieldDefinition = highStockValueDefinition._highFieldDefinition;
                        if (highFieldDefinition != null)
                        {
                            dataAggregateOptions.push(_buildQueryAggregateOption(highFieldDefinition, Aggregate.H));
                        }
                        var lowFieldDefinition = highStockValueDefinition._lowFieldDefinition;
                        if (lowFieldDefinition != null)
                        {
                            dataAggregateOptions.push(_buildQueryAggregateOption(lowFieldDefinition, Aggregate.L));
                        }
                        var openFieldDefinition = highStockValueDefinition._openFieldDefinition;
                        if (openFieldDefinition != null)
                        {
                            dataAggregateOptions.push(_buildQueryAggregateOption(openFieldDefinition, Aggregate.First));
                        }
                        var closeFieldDefinition = highStockValueDefinition._closeFieldDefinition;
                        if (closeFieldDefinition != null)
                        {
                            dataAggregateOptions.push(_buildQueryAggregateOption(closeFieldDefinition, Aggregate.C));
                        }
                        // The value encoding's own filter is added only for high-low-open-close
                        // definitions, not for transaction definitions.
                        if (highStockValueDefinition._filterDefinition != null)
                        {
                            dataFilterOptions.push(new _QueryFilterOption(highStockValueDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                        }
                    }
                    else if (yValueDefinition is ITransactionStockValueEncodingDefinition transactionStockValueDefinition)
                    {
                        // The transaction field is added without a null check, unlike the four
                        // price fields.
                        var transactionDataFieldDefinition = transactionStockValueDefinition._transactionDataFieldDefinition;
                        dataAggregateOptions.push(_buildQueryAggregateOption(transactionDataFieldDefinition, Aggregate.SUM));
                    }
                    var lastCategoryDataFieldDefinition = categoryDataFieldDefinitions.@get((categoryDataFieldDefinitions.Count - 1));
                    // Summing the last (originally first) category field is always requested,
                    // whichever kind of value definition the group has.
                    dataAggregateOptions.push(_buildQueryAggregateOption(lastCategoryDataFieldDefinition, Aggregate.SUM));
                    // Label, extend, legend and tooltip aggregates are added after the value
                    // aggregates, so their values end up in the same per-grouping item that
                    // _createPoint receives as aggregate values.
                    dataAggregateOptions.push(_buildDataLabelQueryAggregateOptions().toArray());
                    dataAggregateOptions.push(_buildExtendQueryAggregateOptions().toArray());
                    dataAggregateOptions.push(_buildLegendQueryAggregateOptions().toArray());
                    dataAggregateOptions.push(_buildTooltipQueryAggregateOptions().toArray());
                    // Filters from _buildQueryFilterOptions come last, after the category and
                    // value filters.
                    dataFilterOptions.push(_buildQueryFilterOptions().toArray());
                    query = query.filter(dataFilterOptions);
                    query = query.groupBy(dataGroupByOptions);
                    query = query.aggregate(dataAggregateOptions);
                    var queryResult = query.query();
                    var groupings = new List<IQueryGrouping>();
                    // For a mirror group, only the children of the top-level grouping whose key
                    // equals the group's mirror key are kept. If no key matches, groupings stays
                    // empty and the group yields no points.
                    if ((mirrorDetailEncodingDefinition != null) && (group is ICartesianMirrorGroupData mirrorGroup))
                    {
                        foreach (var g in queryResult.groups)
                        {
                            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(g.key, mirrorGroup._mirrorDimension()._key()))
                            {
                                groupings = g._getChildren();
                                break;
                            }
                        }
                    }
                    else
                    {
                        groupings = queryResult.groups;
                    }
                    // Maps an x hash key to every point at that x; several points share a key when
                    // cluster or stack details split one category.
                    var pointsMap = new _Map<DataValueType, List<ICartesianPointData>>();
                    if ((clusterOrStackDetailEncodingDefinition != null))
                    {
                        // Each top-level grouping at this level is one detail value. Its children
                        // hold the category groupings, and each point made from them carries that
                        // detail value.
                        groupings.ForEach((x) =>
                        {
                            var detailValue = new _DetailValue(clusterOrStackDetailEncodingDefinition, x.key);
                            __this._buildPointsByGrouping(group, detailValue, x._getChildren(), categoryDataFieldDefinitions, xDimension, yDimension, cachedXDimensionValues, cachedYDimensionValues, pointsMap);
                        });
                    }
                    else
                    {
                        __this._buildPointsByGrouping(group, null, groupings, categoryDataFieldDefinitions, xDimension, yDimension, cachedXDimensionValues, cachedYDimensionValues, pointsMap);
                    }
                    // Only leaf category models are read, in depth-first order. Points whose x key
                    // matches no leaf are never added to the result.
                    _TreeNodeUtility._traverseDFS(__this._categoryModels, (x, i) =>
                    {
                        if (x._getChildren().Count > 0)
                        {
                            return;
                        }
                        var points2 = pointsMap._get(__this._generateHashKey(x._getKeys(), x.key));
                        if ((points2 != null))
                        {
                            points2.ForEach((pt) =>
                            {
                                points.push(pt);
                                group._getCartesianPointsData().push(pt);
                            });
                        }
                    }, 0);
                }
            });
            return points;
        }
        /// <summary>
        /// Depth-first walk that skips inner nodes, so each leaf grouping yields at most one point.
        /// A leaf whose point is null (no x value, no y values, or a value definition that is not
        /// high-low-open-close) adds nothing to the map.
        /// </summary>
        protected override void _buildPointsByGrouping(ICartesianGroupData group, IDetailValue detailValue, List<IQueryGrouping> groupings, List<IDataFieldDefinition> categoryDataFieldDefinitions, IDimension xDimension, IDimension yDimension, _Map<DataValueType, IDimensionValue> cachedXDimensionValues, _Map<DataValueType, IDimensionValue> cachedYDimensionValues, _Map<DataValueType, List<ICartesianPointData>> pointsMap)
        {
            var __this = this;
            _TreeNodeUtility._traverseDFS(groupings, (x, i) =>
            {
                if (x._getChildren().Count > 0)
                {
                    return;
                }
                var xValue = __this._getXDimensionValue(x, categoryDataFieldDefinitions, xDimension, cachedXDimensionValues);
                var yValues = __this.__buildYDimensionValues(x, group._yValueDefinition(), yDimension, cachedYDimensionValues);
                var point = __this._createPoint(group, x._dataSlices, xValue, yValues, detailValue, x.item);
                if ((point == null))
                {
                    return;
                }
                // Built the same way as the cache and category-leaf keys, so the read in
                // _createPoints finds this bucket.
                var hashKey = __this._generateHashKey(xValue._keys, xValue.rawValue);
                var points = pointsMap._get(hashKey);
                if ((points == null))
                {
                    points = new List<ICartesianPointData>();
                    pointsMap._set(hashKey, points);
                }
                points.push(point);
            }, 0);
        }
        /// <summary>
        /// Reads the aggregated values back from the grouping's item by the same field and
        /// aggregate keys the query used. For a high-low-open-close definition the list first has
        /// exactly four entries in the order high, low, open, close, with null where a field is not
        /// defined. For a transaction definition it has one entry, and for any other definition it
        /// is empty, which makes _canCreatePoint fail.
        /// </summary>
        private List<IDimensionValue> __buildYDimensionValues(IQueryGrouping group, IValueEncodingDefinition valueDefinition, IDimension yDimension, _Map<DataValueType, IDimensionValue> cachedYDimensionValues)
        {
            var highLineFieldHashKey = new List<DataValueType>();
            if (valueDefinition is IHlocStockValueEncodingDefinition hStockFieldDefinition)
            {
                if (hStockFieldDefinition._highFieldDefinition != null)
                {
                    highLineFieldHashKey.push(group.item._get(_QueryUtility._buildAggregateFieldKey(hStockFieldDefinition._highFieldDefinition._getDataField(), Aggregate.H)));
                }
                else
                {
                    // A null entry keeps the positions of low, open and close fixed when no high
                    // field is set.
                    DataValueType highHashKey = null;
                    highLineFieldHashKey.push(highHashKey);
                }
                if (hStockFieldDefinition._lowFieldDefinition != null)
                {
                    highLineFieldHashKey.push(group.item._get(_QueryUtility._buildAggregateFieldKey(hStockFieldDefinition._lowFieldDefinition._getDataField(), Aggregate.L)));
                }
                else
                {
                    DataValueType lowHashKey = null;
                    highLineFieldHashKey.push(lowHashKey);
                }
                if (hStockFieldDefinition._openFieldDefinition != null)
                {
                    highLineFieldHashKey.push(group.item._get(_QueryUtility._buildAggregateFieldKey(hStockFieldDefinition._openFieldDefinition._getDataField(), Aggregate.First)));
                }
                else
                {
                    DataValueType openHashKey = null;
                    highLineFieldHashKey.push(openHashKey);
                }
                if (hStockFieldDefinition._closeFieldDefinition != null)
                {
                    highLineFieldHashKey.push(group.item._get(_QueryUtility._buildAggregateFieldKey(hStockFieldDefinition._closeFieldDefinition._getDataField(), Aggregate.C)));
                }
                else
                {
                    DataValueType closeHashKey = null;
                    highLineFieldHashKey.push(closeHashKey);
                }
            }
            else if (valueDefinition is ITransactionStockValueEncodingDefinition transactionStockValueDefinition)
            {
                var transactionFieldHashKey = group.item._get(_QueryUtility._buildAggregateFieldKey(transactionStockValueDefinition._transactionDataFieldDefinition._getDataField(), Aggregate.SUM));
                highLineFieldHashKey.push(transactionFieldHashKey);
            }
            var yValues = new List<IDimensionValue>();
            highLineFieldHashKey.ForEach((f) =>
            {
                yValues.push(new _DimensionValue(f, null, null));
            });
            // For a non-hierarchical y scale, each raw value is swapped for every y dimension
            // value with an equal raw value. A value with no match is dropped and a value with
            // several matches is added more than once, so the four-position order above holds only
            // when each value matches exactly once.
            if ((yDimension._getDefinition()._getDefaultScaleType() != ScaleType.Hierarchical))
            {
                var yValues2 = new List<IDimensionValue>();
                yValues.ForEach((f) =>
                {
                    yDimension._dimensionValues().ForEach((y) =>
                    {
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(f.rawValue, y.rawValue))
                        {
                            yValues2.push(y);
                        }
                    });
                });
                yValues = yValues2;
            }
            return yValues;
        }
        /// <summary>
        /// Tries the stock builder with the first axis option of category type, or with null when
        /// there is none. If the builder returns null, the base class builds the dimension.
        /// </summary>
        protected override IDimension _createXDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var builder = new _StockDimensionBuilder();
            var axisOptions = this._definition._axisOptions.filter((a) =>
            {
                return ((int)a.type) == ((int)AxisType.category);
            });
            var xDimension = builder.build(encodingDefinition, axisOptions.Count > 0 ? axisOptions.@get(0) : null, (IPlotDefinition)this._definition);
            if (xDimension != null)
            {
                return xDimension;
            }
            return base._createXDimension(encodingDefinition, dataSource);
        }
        /// <summary>
        /// Same as the x dimension, but matches axis options of value type.
        /// </summary>
        protected override IDimension _createYDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var builder = new _StockDimensionBuilder();
            var axisOptions = this._definition._axisOptions.filter((a) =>
            {
                return ((int)a.type) == ((int)AxisType.value);
            });
            var yDimension = builder.build(encodingDefinition, axisOptions.Count > 0 ? axisOptions.@get(0) : null, (IPlotDefinition)this._definition);
            if (yDimension != null)
            {
                return yDimension;
            }
            return base._createYDimension(encodingDefinition, dataSource);
        }
        /// <summary>
        /// A point needs a non-null x value and at least one y value. Null entries inside the y
        /// list do not count against this.
        /// </summary>
        protected bool _canCreatePoint(IDimensionValue xValue, List<IDimensionValue> yValues)
        {
            if (xValue == null)
            {
                return false;
            }
            else if (yValues.Count <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns null unless the group's y value definition is a high-low-open-close stock
        /// definition, so only that kind produces points here. Extend values are taken from the
        /// same aggregate values map passed in from the grouping's item.
        /// </summary>
        protected ICartesianPointData _createPoint(ICartesianGroupData group, IDataSlices dataSlices, IDimensionValue xValue, List<IDimensionValue> yValues, IDetailValue detailValue, _Map<string, DataValueType> aggregateValues = null)
        {
            if (!this._canCreatePoint(xValue, yValues))
            {
                return null;
            }
            var encodingDefinition = group._yValueDefinition();
            if (encodingDefinition != null)
            {
                if (encodingDefinition is IHlocStockValueEncodingDefinition stockValueDefinition)
                {
                    // The string format comes from the default built-in format builders together
                    // with this model's plugin collection, and is passed into the point.
                    var stringFormat = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._pluginCollection);
                    return new _StockValuePointDataModel<ICartesianGroupData>(group, dataSlices, xValue, yValues, detailValue, stringFormat, this._getExtendValues(aggregateValues), aggregateValues);
                }
            }
            return null;
        }
    }
}
