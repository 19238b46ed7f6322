/*
 * Builds the data model for a Cartesian plot and answers total queries that plot code uses for its
 * points. Groups, series and points are held in lists that subclasses fill through the create
 * helpers; points are read back by walking group, series and point in that order. The three total
 * methods sum absolute point values and cache each sum in a dictionary keyed by group index, so a
 * total is computed on the first call and then reused. The X and Y dimension builders pick the
 * first matching axis option and, for an ordinal scale, fill the dimension with distinct values
 * from a grouped data-source query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base model for Cartesian plots; TDefinition must be a Cartesian plot definition, so the cast
    /// in _getCartesianPlotDefinition holds for any instance.
    /// </summary>
    public abstract class _CartesianPlotDataModel<TDefinition> : _PlotDataModel<TDefinition>, ICartesianPlotData where TDefinition : ICartesianPlotDefinition
    {
        /// <summary>
        /// Group and series lists are returned directly by the public getters, so callers receive
        /// these lists themselves rather than copies.
        /// </summary>
        protected List<ICartesianGroupData> ___groups;
        protected List<ICartesianSeriesData> ___seriesList;
        protected List<ICartesianPointData> ___points;
        /// <summary>
        /// Cache of the absolute-value total per group, keyed by the group's index in ___groups.
        /// </summary>
        private readonly Dictionary<double, double?> _groupTotals;
        /// <summary>
        /// Per group index, a map from series index (the summary key) to the total for one detail
        /// value.
        /// </summary>
        private readonly Dictionary<double, Dictionary<double, double?>> _detailTotals;
        /// <summary>
        /// Per group index, a map from the category's position in the group's X dimension values to
        /// that category's total.
        /// </summary>
        private readonly Dictionary<double, Dictionary<double, double?>> _categoryTotals;

        public _CartesianPlotDataModel(TDefinition definition, IDataSource dataSource, PluginCollection pluginCollection)
            : base(definition, dataSource, pluginCollection)
        {
            ___groups = new List<ICartesianGroupData>();
            ___seriesList = new List<ICartesianSeriesData>();
            ___points = new List<ICartesianPointData>();
            _groupTotals = new Dictionary<double, double?>();
            _detailTotals = new Dictionary<double, Dictionary<double, double?>>();
            _categoryTotals = new Dictionary<double, Dictionary<double, double?>>();
        }

        public ICartesianPlotDefinition _getCartesianPlotDefinition()
        {
            return (ICartesianPlotDefinition)_definition;
        }

        /// <summary>
        /// Flattens groups, then their series, then their points into a new list on each call,
        /// skipping null points; the order follows the group and series lists.
        /// </summary>
        protected List<ICartesianPointData> _getCartesianPointsData()
        {
            var points = new List<ICartesianPointData>();
            foreach (var group in _getCartesianGroupsData())
            {
                foreach (var series in group._getCartesianSeriesListData())
                {
                    foreach (var point in series._getCartesianPointsData())
                    {
                        if (point != null)
                        {
                            points.push(point);
                        }
                    }
                }
            }
            return points;
        }

        public List<ICartesianGroupData> _getCartesianGroupsData()
        {
            return ___groups;
        }

        public List<ICartesianSeriesData> _getCartesianSeriesListData()
        {
            return ___seriesList;
        }

        protected ICartesianGroupData _createGroup(IDimension xDimension, IDimension yDimension, IEncodingDefinition xDefinition, IValueEncodingDefinition valueDefinition, IDataSlices dataSlices)
        {
            return new _CartesianGroupDataModel(this, xDimension, yDimension, xDefinition, valueDefinition, dataSlices);
        }

        protected ICartesianSeriesData _createSeries(ICartesianGroupData group, IDetailValue detailValue, IDataSlices dataSlices)
        {
            return new _CartesianSeriesDataModel(group, detailValue, dataSlices);
        }

        /// <summary>
        /// Sums the absolute values of every point in the same group as the given point, so values
        /// 3, -2 and 5 give 10.
        /// </summary>
        public double _totalValue(ICartesianPointData point)
        {
            var groupIndex = _getCartesianGroupsData().indexOf(point._getCartesianGroupData());

            // A missing cache entry reads as null, which starts the computation; after that the
            // stored value is returned without walking the points again.
            if (_groupTotals.get(groupIndex) == null)
            {
                _groupTotals.set(groupIndex, 0);

                foreach (var i in _getCartesianPointsData())
                {
                    if (i._getCartesianGroupData() == point._getCartesianGroupData())
                    {
                        _groupTotals.set(groupIndex, _groupTotals.get(groupIndex).Value + TypeScript.Math.abs(i._value()));
                    }
                }
            }
            return _groupTotals.get(groupIndex).Value;
        }

        /// <summary>
        /// Totals points by detail value, with the cached result stored under the group index and
        /// the index of the first series whose detail value equals the point's.
        /// </summary>
        public double _totalValueByDetailsValue(ICartesianPointData point)
        {
            var groupIndex = _getCartesianGroupsData().indexOf(point._getCartesianGroupData());

            if (_detailTotals.get(groupIndex) == null)
            {
                _detailTotals.set(groupIndex, new Dictionary<double, double?>());
            }

            var totalValues = _detailTotals.get(groupIndex);

            var detailValue = point._detailValue();
            // The summary key stays 0 when the point has no detail value or no series has an equal
            // one.
            var summaryIndex = 0.0;

            if (detailValue != null)
            {
                // Only the first equal series counts because of the break, so duplicate detail
                // values across series share one key.
                for (var i = 0; i < _getCartesianSeriesListData().Count; i += 1)
                {
                    var seriesData = _getCartesianSeriesListData()[i];

                    if (seriesData._detailValue() != null)
                    {
                        if (_DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(detailValue, seriesData._detailValue()))
                        {
                            summaryIndex = i;
                            break;
                        }
                    }
                }
            }

            var summatyTotal = totalValues.get(summaryIndex);

            if (summatyTotal == null)
            {
                totalValues.set(summaryIndex, 0.0);

                // The sum is not limited to the point's group: every point in the model counts
                // when both detail values are null or both are non-null and compare equal.
                foreach (var i in _getCartesianPointsData())
                {
                    if (i._detailValue() == null && detailValue == null || (i._detailValue() != null && detailValue != null && _DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(i._detailValue(), detailValue)))
                    {
                        totalValues.set(summaryIndex, totalValues.get(summaryIndex).Value + TypeScript.Math.abs(i._value()));
                    }
                }
            }

            return totalValues.get(summaryIndex).Value;
        }

        /// <summary>
        /// Totals the absolute values of points in the same group that share the point's X value,
        /// for example values 4 and -1 at one category give 5.
        /// </summary>
        public double _totalValueByCategoryValue(ICartesianPointData point)
        {
            var groupIndex = _getCartesianGroupsData().indexOf(point._getCartesianGroupData());
            if (_categoryTotals.get(groupIndex) == null)
            {
                _categoryTotals.set(groupIndex, new Dictionary<double, double?>());
            }

            var totalValues = _categoryTotals.get(groupIndex);

            var categoryValue = point._xValue();
            // The cache key is the position of the X value among the group's X dimension values,
            // not the X value itself.
            var index = point._getCartesianGroupData()._x()._dimensionValues().indexOf(categoryValue);
            var total = totalValues.get(index);
            if (total == null)
            {
                totalValues.set(index, 0.0);

                foreach (var i in _getCartesianPointsData())
                {
                    if (point._getCartesianGroupData() == i._getCartesianGroupData() && i._xValue() == categoryValue)
                    {
                        totalValues.set(index, totalValues.get(index).Value + TypeScript.Math.abs(i._value()));
                    }
                }
            }

            return totalValues.get(index).Value;
        }

        /// <summary>
        /// Uses the first axis option of type X, or null when there is none, both to build the
        /// dimension and to decide its scale type when filling values.
        /// </summary>
        protected virtual IDimension _createXDimension(IEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var dimensionBuilder = new _DimensionBuilder();

            var axisOptions = _definition._axisOptions.filter(a => a.type == AxisType.X);
            var dimension = dimensionBuilder.build(encodingDefinition as IDimensionEncodingDefinition, axisOptions.Count > 0 ? axisOptions[0] : null, _definition);

            _createDimensionValue(encodingDefinition, dimension, dataSource, axisOptions.Count > 0 ? axisOptions[0] : null);

            return dimension;
        }

        /// <summary>
        /// Same steps as the X dimension, but driven by the first axis option of type Y.
        /// </summary>
        protected virtual IDimension _createYDimension(IEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var dimensionBuilder = new _DimensionBuilder();
            var axisOptions = _definition._axisOptions.filter(a => a.type == AxisType.Y);
            var dimension = dimensionBuilder.build(encodingDefinition as IDimensionEncodingDefinition, axisOptions.Count > 0 ? axisOptions[0] : null, _definition);

            _createDimensionValue(encodingDefinition, dimension, dataSource, axisOptions.Count > 0 ? axisOptions[0] : null);

            return dimension;
        }

        /// <summary>
        /// Fills the dimension with values only for an ordinal scale; other scales and a null data
        /// source leave it as the builder made it.
        /// </summary>
        protected void _createDimensionValue(IEncodingDefinition encodingDefinition, IDimension dimension, IDataSource dataSource, IAxisOption axisOption)
        {
            if (dataSource == null) return;

            // The axis option's scale type wins when it is set; otherwise the default comes from
            // the encoding definition.
            var scaleType = (axisOption == null || axisOption.scale == null || !axisOption.scale.type.HasValue)
                                ? _DimensionBuilder._getDefaultScaleType(encodingDefinition)
                                : axisOption.scale.type.Value;

            if (scaleType == ValueScaleType.Ordinal)
            {
                var groupbyoptions = new List<IQueryGroupByOption>();
                var aggregateoptions = new List<IQueryAggregateOption>();

                // Each of the three encoding kinds the definition implements adds its own group-by
                // on its data field with its sort, plus the value filter when nulls are excluded.
                var aggregateValueEncodingDefinition = encodingDefinition as IAggregateValueEncodingDefinition;
                if (aggregateValueEncodingDefinition != null)
                {
                    var filterDefinition = aggregateValueEncodingDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
                    groupbyoptions.push(new QueryGroupByOption(new _GroupingDefinition(aggregateValueEncodingDefinition._fieldDefinition, aggregateValueEncodingDefinition._sortDefinition, filterDefinition), null));
                }

                var xyValueEncodingDefinition = encodingDefinition as IXyValueEncodingDefinition;
                if (xyValueEncodingDefinition != null)
                {
                    var filterDefinition = xyValueEncodingDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
                    groupbyoptions.push(new QueryGroupByOption(new _GroupingDefinition(xyValueEncodingDefinition._getDataFieldDefinition(), xyValueEncodingDefinition._sortDefinition, filterDefinition), null));
                }

                var xFieldEncodingDefinition = encodingDefinition as IXFieldEncodingDefinition;
                if (xFieldEncodingDefinition != null)
                {
                    var filterDefinition = xFieldEncodingDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
                    groupbyoptions.push(new QueryGroupByOption(new _GroupingDefinition(xFieldEncodingDefinition._getXDataFieldDefinition(), xFieldEncodingDefinition._sortDefinition, filterDefinition), null));
                }

                aggregateoptions.push(_buildDimensionTextQueryAggregateOptions().toArray());

                var filteroptions = new List<IQueryFilterOption>();

                filteroptions.push(_buildQueryFilterOptions().toArray());

                // The query applies the plot filters first, then the dimension-text aggregates,
                // then the grouping, and yields one group per distinct key.
                var queryResult = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, _pluginCollection).filter(filteroptions).aggregate(aggregateoptions).groupBy(groupbyoptions).query();

                var hashMap = new _Map<DataValueType, IDimensionValue>();
                foreach (var data in queryResult.groups)
                {
                    // Each query group becomes a dimension value whose only key is the group key,
                    // carrying that group's items.
                    var dimensionValue = new _DimensionValue(data.key, new List<DataValueType> { data.key }, data.item);

                    if (!hashMap._has(_generateHashKey(dimensionValue._keys, dimensionValue.rawValue)))
                    {
                        dimension._addValue(dimensionValue);
                        // After adding, the value is updated with the dimension's new count, so
                        // the third value added receives 3.
                        dimensionValue._updatevalue(dimension._dimensionValues().Count);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the category tree depth-first from level 0 and turns each leaf into a dimension
        /// value carrying its key, its full key path and its aggregate values; inner nodes yield
        /// nothing.
        /// </summary>
        protected List<IDimensionValue> _buildDimensionValues(List<ICategoryDataModel> groups)
        {
            var dimensionValues = new List<IDimensionValue>();

            _TreeNodeUtility._traverseDFS(groups, (group, level) =>
            {
                if (group._getChildren().Count == 0)
                {
                    var dimenstionValue = new _DimensionValue(group.key, group._getKeys(), group._aggregateValues);

                    dimensionValues.push(dimenstionValue);
                }
            }, 0);

            return dimensionValues;
        }

        /// <summary>
        /// Builds a string key by concatenating the keys with no separator and appending the raw
        /// value's text, so keys "a" and 1 with raw value "x" give "a1x".
        /// </summary>
        protected DataValueType _generateHashKey(List<DataValueType> keys, DataValueType rawValue)
        {
            var boxedKeys = new List<DataValueType>();
            foreach (DataValueType key in keys)
            {
                if (key == null)
                {
                    boxedKeys.push(key);
                    continue;
                }

                // Date keys contribute their valueOf result, so two dates for the same instant
                // give the same key text.
                if (key.Value is TypeScript.Date)
                {
                    boxedKeys.push(key.valueOf());
                    continue;
                }

                boxedKeys.push(key);
            }

            return boxedKeys.join("") + (rawValue != null ? rawValue.toString() : "");
        }

        /// <summary>
        /// Marks series as filtered: any series with no points, and any series whose detail
        /// definition excludes nulls and whose _isNulls check is true.
        /// </summary>
        protected void _excludeNullsFilterSeriesList(List<ICartesianSeriesData> seriesList)
        {
            foreach (var series in seriesList)
            {
                var detailValue = series._detailValue();

                if (series._getCartesianPointsData().Count == 0)
                {
                    series._filtered = true;
                    continue;
                }

                if (detailValue != null)
                {
                    if (detailValue._definition()._excludeNulls)
                    {
                        // When such a series is dropped its points are marked filtered as well, so
                        // they are excluded along with it.
                        if (series._isNulls())
                        {
                            series._filtered = true;

                            foreach (var point in series._getCartesianPointsData())
                            {
                                point._filtered = true;
                            }
                        }

                        continue;
                    }
                }
            }
        }
    }
}
