/*
 * Builds stock-chart points (high, low, open, close) for a category-based cartesian plot. It runs
 * one data-source query per group. Each query groups by an optional mirror detail, an optional
 * cluster/stack detail and then the category fields, and aggregates each stock field with Max,
 * Min, First or Last. _buildPointsByGrouping walks the leaf groupings of the result and turns each
 * into a point through _createYDimensionValue and _createPoint. It buckets these points by a hash
 * of the x value. _createPoints then emits the buckets in the order of the leaf category models.
 * Both axes are built by _StockDimensionBuilder first, and the base class builds them only when
 * that returns null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json.Serialization;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Category plot data model whose y values come from a stock value encoding rather than a
    /// single measure; the definition must also support mirroring, which adds an outer grouping
    /// level.
    /// </summary>
    public class _StockCartesianCategoryPlotDataModel<TDefinition> : _CartesianCategoryPlotDataModel<TDefinition>
        where TDefinition : class, ICartesianPlotDefinition, IPlotDefinitionWithSupportMirror
    {
        public _StockCartesianCategoryPlotDataModel(TDefinition definition, IDataSource dataSource, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition) : base(definition, dataSource, categoryEncodingDefinition)
        {
        }

        /// <summary>
        /// Returns every point of every group, and also appends each point to its own group's point
        /// list, so calling this twice on the same groups would add the points to those lists
        /// again.
        /// </summary>
        protected override List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups)
        {
            List<ICartesianPointData> points = new List<ICartesianPointData>();
            var generics = _getGenericEncodingsDefinition();
            var cat = generics._getCartesianCategoryEncodingDefinition();
            // The reversed copy sets the nesting order of the category group-bys below, and its
            // last element, which is the first field of the encoding's own list, is used as the
            // inner category field.
            var categoryDataFieldDefinitions = cat._dataFieldDefinitions.slice().reverse();
            var clusterOrStackDetailEncoding = generics._getClusterOrStackDetailEncodingDefinition();
            var mirrorDetailEncoding = _getMirrorDetailEncodingDefinition();
            foreach (var group in groups)
            {
                var xDimension = group._x();
                var yDimension = group._y();
                // Ordinal x values are cached under the same hash of keys and raw value that
                // _buildPointsByGrouping uses to bucket points, so x values can be matched without
                // rescanning the dimension.
                var cachedXDimensionValues = new _Map<DataValueType, IDimensionValue>();
                if (xDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal)
                {
                    foreach (var value in xDimension._dimensionValues())
                    {
                        var key = this._generateHashKey(value._keys, value.rawValue);
                        cachedXDimensionValues._set(key, value);
                    }
                }
                // Ordinal y values are keyed by raw value alone, because y values have no category
                // key path.
                var cachedYDimensionValues = new _Map<DataValueType, IDimensionValue>();
                if (yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal)
                {
                    foreach (var value in yDimension._dimensionValues())
                    {
                        cachedYDimensionValues._set(value.rawValue, value);
                    }
                }
                List<IQueryFilterOption> filters = new List<IQueryFilterOption>();
                List<IQueryGroupByOption> groupBys = new List<IQueryGroupByOption>();
                List<IQueryAggregateOption> aggregates = new List<IQueryAggregateOption>();
                // A new query is built for each group; filters, group-bys and aggregates are
                // collected first and applied in one chain at the query call below.
                var query = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource);
                // Group-by order decides how the result nests: mirror value outermost, then
                // cluster/stack detail, then category fields; the unpacking after the query
                // expects exactly this nesting.
                if (mirrorDetailEncoding != null)
                {
                    groupBys.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(mirrorDetailEncoding._dataFieldDefinition, mirrorDetailEncoding._sortDefinition, null, null), null));
                }
                if (clusterOrStackDetailEncoding != null)
                {
                    groupBys.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(clusterOrStackDetailEncoding._dataFieldDefinition, clusterOrStackDetailEncoding._sortDefinition, null, null), null));
                }
                // When nulls are excluded, the category filter covers all category fields, so a
                // row with a null in any of them is dropped.
                if (cat._excludeNulls)
                {
                    filters.push(new _QueryFilterOption(_FilterDefinition._categoryFilter, categoryDataFieldDefinitions));
                }
                if (cat._filterDefinition != null)
                {
                    filters.push(new _QueryFilterOption(cat._filterDefinition, new List<IDataFieldDefinition>()));
                }
                foreach (var categoryDataFieldDefinition in categoryDataFieldDefinitions)
                {
                    groupBys.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(categoryDataFieldDefinition, cat._sortDefinition, null, cat._dateMode), null));
                }
                var yValueDefinition = group._yValueDefinition();
                // Each stock field has a fixed aggregate: high is Max, low is Min, open is First
                // and close is Last within a category leaf. _createYDimensionValue reads the
                // results back under the same field and aggregate keys, so both places must change
                // together.
                if (yValueDefinition is IHlocStockValueEncodingDefinition)
                {
                    var stockValue = yValueDefinition as IHlocStockValueEncodingDefinition;
                    var highFieldDefinition = stockValue._highFieldDefinition;
                    if (highFieldDefinition != null)
                    {
                        aggregates.push(this._buildQueryAggregateOption(highFieldDefinition, Aggregate.Max));
                    }
                    var lowFieldDefinition = stockValue._lowFieldDefinition;
                    if (lowFieldDefinition != null)
                    {
                        aggregates.push(this._buildQueryAggregateOption(lowFieldDefinition, Aggregate.Min));
                    }
                    var openFieldDefinition = stockValue._openFieldDefinition;
                    if (openFieldDefinition != null)
                    {
                        aggregates.push(this._buildQueryAggregateOption(openFieldDefinition, Aggregate.First));
                    }
                    var closeFieldDefinition = stockValue._closeFieldDefinition;
                    if (closeFieldDefinition != null)
                    {
                        aggregates.push(this._buildQueryAggregateOption(closeFieldDefinition, Aggregate.Last));
                    }
                    if (stockValue._filterDefinition != null)
                    {
                        filters.push(new _QueryFilterOption(stockValue._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                }
                else if (yValueDefinition is ITransactionStockValueEncodingDefinition)
                {
                    // A transaction definition has a single field, and its First value stands in
                    // for all four stock values later.
                    var transactionDefinition = (yValueDefinition as ITransactionStockValueEncodingDefinition)._transactionDataFieldDefinition;
                    aggregates.push(this._buildQueryAggregateOption(transactionDefinition, Aggregate.First));
                }
                // Requires at least one category field; the First value of the inner category
                // field is added to the aggregates along with the stock values.
                var innerCategoryDataFieldDefinition = categoryDataFieldDefinitions[categoryDataFieldDefinitions.Count - 1];
                aggregates.push(this._buildQueryAggregateOption(innerCategoryDataFieldDefinition, Aggregate.First));
                // Aggregates needed by the legend, data labels, tooltips and extended values are
                // added so one query serves all of them.
                aggregates.push(TypeScript.ArrayExtension.toArray(this._buildLegendQueryAggregateOptions()));
                aggregates.push(TypeScript.ArrayExtension.toArray(this._buildDataLabelQueryAggregateOptions()));
                aggregates.push(TypeScript.ArrayExtension.toArray(this._buildTooltipQueryAggregateOptions()));
                aggregates.push(TypeScript.ArrayExtension.toArray(this._buildExtendQueryAggregateOptions()));
                filters.push(TypeScript.ArrayExtension.toArray(this._buildQueryFilterOptions()));
                var queryResult = query.filter(filters).groupBy(groupBys).aggregate(aggregates).query();
                List<IQueryGrouping> groupings = new List<IQueryGrouping>();
                // For a mirrored group, only the children of the result grouping whose key equals
                // the group's mirror key are used; if none matches, groupings stays empty and the
                // group gets no points.
                if (mirrorDetailEncoding != null && group is ICartesianMirrorGroupData)
                {
                    var queryGrouping = queryResult.groups.find(g => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(g.key, (group as ICartesianMirrorGroupData)._mirrorDimension()._key()));
                    if (queryGrouping != null)
                    {
                        groupings = queryGrouping._getChildren();
                    }
                }
                else
                {
                    groupings = queryResult.groups;
                }
                var pointsMap = new _Map<DataValueType, List<ICartesianPointData>>();
                // With a cluster/stack detail, each top-level grouping key becomes the detail
                // value for the points built from that grouping's children.
                if (clusterOrStackDetailEncoding != null)
                {
                    foreach (var grouping in groupings)
                    {
                        var detailValue = new _DetailValue(clusterOrStackDetailEncoding, grouping.key);
                        this._buildPointsByGrouping(group, detailValue, grouping._getChildren(), categoryDataFieldDefinitions, xDimension, yDimension, cachedXDimensionValues, cachedYDimensionValues, pointsMap);
                    }
                }
                else
                {
                    this._buildPointsByGrouping(group, null, groupings, categoryDataFieldDefinitions, xDimension, yDimension, cachedXDimensionValues, cachedYDimensionValues, pointsMap);
                }
                // Points are emitted in depth-first order of the leaf category models, not in
                // query order. A bucket whose x hash matches no leaf model's keys and key is never
                // emitted. For example, with leaves A then B and buckets filled B then A, the
                // output is A's points and then B's points.
                _TreeNodeUtility._traverseDFS(this._categoryModels, new _TreeNodeTraverseCallback<ICategoryDataModel>((categoryDataModel, _) =>
                {
                    if (categoryDataModel._getChildren().Count > 0)
                    {
                        return;
                    }
                    var arr = pointsMap._get(this._generateHashKey(categoryDataModel._getKeys(), categoryDataModel.key));
                    if (arr != null)
                    {
                        foreach (var pt in arr)
                        {
                            points.push(pt);
                            group._getCartesianPointsData().push(pt);
                        }
                    }
                }), 0);
            }
            return points;
        }

        /// <summary>
        /// Turns each leaf query grouping into at most one point and files it in pointsMap under
        /// the x value's hash, so several points (such as different detail values) can share one
        /// category.
        /// </summary>
        protected override void _buildPointsByGrouping(ICartesianGroupData group, IDetailValue detailValue, List<IQueryGrouping> groupings, List<IDataFieldDefinition> categoryDataFieldDefinitions, IDimension xDimension, IDimension yDimension, _Map<DataValueType, IDimensionValue> cachedXDimensionValues, _Map<DataValueType, IDimensionValue> cachedYDimensionValues, _Map<DataValueType, List<ICartesianPointData>> pointsMap)
        {
            _TreeNodeUtility._traverseDFS(groupings, new _TreeNodeTraverseCallback<IQueryGrouping>((grouping, _) =>
            {
                // Only leaf groupings hold a full category path and the aggregated values, so
                // inner nodes are skipped.
                if (grouping._getChildren().Count > 0)
                {
                    return;
                }
                var xValue = this._getXDimensionValue(grouping, categoryDataFieldDefinitions, xDimension, cachedXDimensionValues);
                var yValues = this._createYDimensionValue(grouping, group._yValueDefinition(), yDimension, cachedYDimensionValues);
                var point = this._createPoint(group, grouping._dataSlices, xValue, yValues, detailValue, grouping.item);
                // A null point (no x value, no y values, or a value definition that is not HLOC)
                // is not added to any bucket.
                if (point != null)
                {
                    // The key combines the x value's key path and raw value, matching the key
                    // built from category models in _createPoints.
                    var hashKey = this._generateHashKey(xValue._keys, xValue.rawValue);
                    var points = pointsMap._get(hashKey);
                    if (points == null)
                    {
                        points = new List<ICartesianPointData>();
                        pointsMap._set(hashKey, points);
                    }
                    points.push(point);
                }
            }), 0);
        }
        /// <summary>
        /// Returns y values in the fixed order high, low, open, close. A missing HLOC field gets a
        /// null placeholder so positions stay stable; for example, with only high and close defined
        /// the list is [max(high), null, null, last(close)]. A transaction value is repeated in all
        /// four slots. Any other definition yields an empty list, which _canCreatePoint rejects.
        /// </summary>
        private List<IDimensionValue> _createYDimensionValue(IQueryGrouping grouping, IValueEncodingDefinition valueDefinition, IDimension dimension, _Map<DataValueType, IDimensionValue> cachedDimensionValues)
        {
            List<DataValueType> list = new List<DataValueType>();
            if (valueDefinition is IHlocStockValueEncodingDefinition)
            {
                var hlocStockValueEncodingDefinition = (IHlocStockValueEncodingDefinition)valueDefinition;
                if (hlocStockValueEncodingDefinition._highFieldDefinition != null)
                {
                    list.push(grouping.item._get(_QueryUtility._buildAggregateFieldKey(hlocStockValueEncodingDefinition._highFieldDefinition._getDataField(), Aggregate.Max)));
                }
                else
                {
                    DataValueType dataValueType2 = null;
                    list.push(dataValueType2);
                }
                if (hlocStockValueEncodingDefinition._lowFieldDefinition != null)
                {
                    list.push(grouping.item._get(_QueryUtility._buildAggregateFieldKey(hlocStockValueEncodingDefinition._lowFieldDefinition._getDataField(), Aggregate.Min)));
                }
                else
                {
                    DataValueType dataValueType3 = null;
                    list.push(dataValueType3);
                }
                if (hlocStockValueEncodingDefinition._openFieldDefinition != null)
                {
                    list.push(grouping.item._get(_QueryUtility._buildAggregateFieldKey(hlocStockValueEncodingDefinition._openFieldDefinition._getDataField(), Aggregate.First)));
                }
                else
                {
                    DataValueType dataValueType4 = null;
                    list.push(dataValueType4);
                }
                if (hlocStockValueEncodingDefinition._closeFieldDefinition != null)
                {
                    list.push(grouping.item._get(_QueryUtility._buildAggregateFieldKey(hlocStockValueEncodingDefinition._closeFieldDefinition._getDataField(), Aggregate.Last)));
                }
                else
                {
                    DataValueType dataValueType5 = null;
                    list.push(dataValueType5);
                }
            }
            else if (valueDefinition is ITransactionStockValueEncodingDefinition)
            {
                var stockValueEncodingDefinition = (ITransactionStockValueEncodingDefinition)valueDefinition;
                // The key must match the one built from the transaction field and Aggregate.First
                // in _createPoints.
                DataValueType dataValueType = grouping.item._get(_QueryUtility._buildAggregateFieldKey(stockValueEncodingDefinition._transactionDataFieldDefinition._getDataField(), Aggregate.First));
                list.push(dataValueType);
                list.push(dataValueType);
                list.push(dataValueType);
                list.push(dataValueType);
            }
            var list2 = new List<IDimensionValue>();
            foreach (var dataValueType in list)
            {
                list2.push(new _DimensionValue(dataValueType, null, null));
            }
            // On an ordinal y scale, each raw value is replaced by every dimension value equal to
            // it. A raw value with no match is dropped, so the result may have fewer than four
            // entries and the positions no longer line up with high, low, open and close.
            if (dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal)
            {
                var list3 = new List<IDimensionValue>();
                foreach (var dimensionValue in list2)
                {
                    foreach (var dimensionValue2 in dimension._dimensionValues())
                    {
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(dimensionValue.rawValue, dimensionValue2.rawValue))
                        {
                            list3.push(dimensionValue2);
                        }
                    }
                }
                list2 = list3;
            }
            return list2;
        }

        /// <summary>
        /// The first X axis option, or null if there is none, is passed to the stock builder; the
        /// base implementation is used only when that builder returns null.
        /// </summary>
        protected override IDimension _createXDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var dimensionBuilder = new _StockDimensionBuilder();
            var axsorOptions = this._definition._axisOptions.filter(axisOption => axisOption.type == AxisType.X);
            var dimension = dimensionBuilder.build(encodingDefinition, axsorOptions.Count > 0 ? axsorOptions[0] : null, this._definition);
            if (dimension != null)
            {
                return dimension;
            }
            return base._createXDimension(encodingDefinition, dataSource);
        }

        /// <summary>
        /// Same as _createXDimension but for the first Y axis option.
        /// </summary>
        protected override IDimension _createYDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var dimensionBuilder = new _StockDimensionBuilder();
            var axsorOptions = this._definition._axisOptions.filter(axisOption => axisOption.type == AxisType.Y);
            var dimension = dimensionBuilder.build(encodingDefinition, axsorOptions.Count > 0 ? axsorOptions[0] : null, this._definition);
            if (dimension != null)
            {
                return dimension;
            }
            return base._createYDimension(encodingDefinition, dataSource);
        }

        /// <summary>
        /// A point needs an x value and at least one y value; yValues must not be null.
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
        /// A point model is returned only when the group's value definition is an HLOC stock
        /// definition; for any other or missing definition the result is null. The aggregate values
        /// are passed on both raw and through _getExtendValues.
        /// </summary>
        protected ICartesianPointData _createPoint(ICartesianGroupData group, IDataSlices dataSlices, IDimensionValue xValue, List<IDimensionValue> yValues, IDetailValue detailValue, _Map<string, DataValueType> aggregateValues = null)
        {
            if (!this._canCreatePoint(xValue, yValues))
            {
                return null;
            }
            var yValueDefinition = group._yValueDefinition();
            if (yValueDefinition != null)
            {
                if ((yValueDefinition is IHlocStockValueEncodingDefinition ? (IHlocStockValueEncodingDefinition)yValueDefinition : null) != null)
                {
                    // Built-in string format builders are combined with this model's plugin
                    // collection to give the formatting the point model uses.
                    var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._pluginCollection);
                    return new _StockValuePointDataModel<ICartesianGroupData>(group, dataSlices, xValue, yValues, detailValue, stringFormatting, _getExtendValues(aggregateValues), aggregateValues);
                }
            }
            return null;
        }
    }
}
