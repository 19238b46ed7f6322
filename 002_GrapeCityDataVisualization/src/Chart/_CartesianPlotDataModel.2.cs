/*
 * Holds the groups, series and points of a cartesian plot and derives from them the values a chart
 * needs: flattened point lists, absolute-value totals, axis dimension values and the right point
 * model for a value encoding. Subclasses build groups, series and points through _createGroup,
 * _createSeries and _createPoint, and the total methods read the points reachable through those
 * groups. Each total is cached on first request, keyed first by the group's index in the group
 * list. Groups and points should therefore be complete before any total is asked for.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _CartesianPlotDataModel : _PlotDataModel, ICartesianPlotDataModel
    {
        /// <summary>
        /// Group order matters: a group's index in this list is the outer key of all three total
        /// caches, and a group not in the list gets index -1.
        /// </summary>
        protected List<ICartesianGroupDataModel> ___groups;
        protected List<ICartesianSeriesDataModel> ___seriesList;
        protected List<ICartesianPointDataModel> ___points;

        /// <summary>
        /// All lists and caches start empty. The caches are private and are only ever added to in
        /// this class, never cleared.
        /// </summary>
        public _CartesianPlotDataModel(IDataSource dataSource, ICartesianPlotDefinition definition) : base(dataSource, definition) {
            ___groups = new List<ICartesianGroupDataModel>();
            ___points = new List<ICartesianPointDataModel>();
            ___seriesList = new List<ICartesianSeriesDataModel>();
            _totalValueCache = new Dictionary<double, double?>();
            _totalValueByDetailsCache = new Dictionary<double, Dictionary<double, double?>>();
            _totalValueByCategoryCache = new Dictionary<double, Dictionary<double, double?>>();
        }

        /// <summary>
        /// The as-cast yields null rather than throwing if the stored definition is not a cartesian
        /// one.
        /// </summary>
        public ICartesianPlotDefinition _cartesianPlotDefinition() {
            return this._definition() as ICartesianPlotDefinition;
        }

        /// <summary>
        /// Walks groups, then their series, then their points in list order, so the result is
        /// ordered by group and then by series. Null entries, which _createPoint returns when it
        /// cannot build a point, are skipped.
        /// </summary>
        public override List<IPointDataModel> _points(){
            var result = new List<IPointDataModel>();

            foreach (var group in this._groups()) {
                foreach (var series in group._seriesList()) {
                    foreach (var point in series.points()) {
                        if(point != null) {
                            result.push(point);
                        }
                    }
                }
            }

            return result;
        }

        public List<ICartesianGroupDataModel> _groups(){
            return this.___groups;
        }

        public List<ICartesianSeriesDataModel> _seriesList(){
            return this.___seriesList;
        }

        /// <summary>
        /// Factory for groups, so every group is created with this plot as its owner.
        /// </summary>
        protected ICartesianGroupDataModel _createGroup(IDimension xDimension, IDimension yDimension, IEncodingDefinition xDefinition, IValueEncodingDefinition valueDefinition, IDataSlices dataSlices)
        {
            return new _CartesianGroupDataModel(this, xDimension, yDimension, xDefinition, valueDefinition, dataSlices);
        }

        /// <summary>
        /// Factory for series, tying each series to this plot and to the given group.
        /// </summary>
        protected ICartesianSeriesDataModel _createSeries(ICartesianGroupDataModel group, IDetailValue detailValue, IDataSlices dataSlices)
        {
            return new _CartesianSeriesDataModel(this, group, detailValue, dataSlices);
        }
        /// <summary>
        /// Keyed by group index. A missing or null entry means the total has not been computed yet.
        /// </summary>
        private readonly Dictionary<double, double?> _totalValueCache;

        /// <summary>
        /// Sums the absolute values of every point in the same group as point, so negative values
        /// add to the size instead of cancelling out. For example, group values 5, -3 and 2 give
        /// 10. The first call for a group scans all points and stores the sum, and later calls for
        /// any point in that group return the stored value.
        /// </summary>
        public double _totalValue(ICartesianPointDataModel point)
        {
            var groupIndex = this._groups().indexOf(point._group());
            // A missing key and a stored null are treated the same, so both trigger the scan.
            if (this._totalValueCache.@get(groupIndex) == null) {
                this._totalValueCache.set(groupIndex, 0);

                foreach (var p in this._points()) {
                    var innerPoint = p as ICartesianPointDataModel;
                    if (innerPoint._group() == point._group())
                        this._totalValueCache.set(groupIndex, this._totalValueCache.@get(groupIndex) + Math.abs(innerPoint._value()));
                }
            }
            return this._totalValueCache.@get(groupIndex).Value;
        }

        private readonly Dictionary<double, Dictionary<double, double?>> _totalValueByDetailsCache;


        /// <summary>
        /// Sums the absolute values of all points whose detail value equals point's. The outer
        /// cache key is the point's group index, but the scan covers points of every group. The
        /// inner key is the index of the first series with an equal detail value, or -1 when the
        /// point has no detail value or no series matches.
        /// </summary>
        public double _totalValueByDetailsValue(ICartesianPointDataModel point)
        {
            var groupIndex = this._groups().indexOf(point._group());
            if (this._totalValueByDetailsCache.@get(groupIndex) == null)
                this._totalValueByDetailsCache.set(groupIndex, new Dictionary<double, double?>());

            var groupMap = this._totalValueByDetailsCache.@get(groupIndex);
            IDetailValue detailValue = null;
            double detailValueIndex = -1;
            detailValue = point._detailValue();

            if (detailValue == null)
            {
                detailValueIndex = -1;
            }
            else
            {
                // The loop stops at the first equal series, so series that share a detail value
                // share one cache entry.
                for (var i = 0; i < this._seriesList().Count; i++)
                {
                    var series = this._seriesList()[i];
                    if (series._detailValue() != null && _DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(detailValue, series._detailValue()))
                    {
                        detailValueIndex = i;
                        break;
                    }
                }
            }

            if (groupMap.@get(detailValueIndex) == null)
            {
                groupMap.set(detailValueIndex, 0);
                foreach (var p in this._points())
                {
                    var innerPoint = p as ICartesianPointDataModel;
                    // Null detail values only match each other, and a null never equals a non-null
                    // detail here.
                    if (innerPoint._detailValue() != null && detailValue != null && _DetailValueEqualityComparer._detailValueEqualityComparer._equalsWith(innerPoint._detailValue(), detailValue))
                    {
                        groupMap.set(detailValueIndex, groupMap.@get(detailValueIndex) + Math.abs(innerPoint._value()));
                    }
                    else if (innerPoint._detailValue() == null && detailValue == null)
                    {
                        groupMap.set(detailValueIndex, groupMap.@get(detailValueIndex) + Math.abs(innerPoint._value()));
                    }
                }
            }

            // The entry was set to at least 0 above, so .Value always holds a number.
            return groupMap.@get(detailValueIndex).Value;
        }

        private readonly Dictionary<double, Dictionary<double, double?>> _totalValueByCategoryCache;

        /// <summary>
        /// Sums the absolute values of points in the same group that sit at the same x category.
        /// The inner key is the x value's position in the group's x dimension values, or -1 if it
        /// is absent.
        /// </summary>
        public double _totalValueByCategoryValue(ICartesianPointDataModel point)
        {
            var groupIndex = this._groups().indexOf(point._group());
            if (this._totalValueByCategoryCache.@get(groupIndex) == null)
                this._totalValueByCategoryCache.set(groupIndex, new Dictionary<double, double?>());

            var groupMap = this._totalValueByCategoryCache.@get(groupIndex);
            IDimensionValue xValue = point._xValue();
            double xValueIndex = point._group()._x()._dimensionValues().indexOf(xValue);

            if (groupMap.@get(xValueIndex) == null)
            {
                groupMap.set(xValueIndex, 0);
                
                foreach (var p in this._points())
                {
                    var innerPoint = p as ICartesianPointDataModel;
                    // x values are compared by reference, not by content. For example, two points
                    // holding the same dimension value instance with values 4 and -6 give 10.
                    if ((point._group() == innerPoint._group()) && (innerPoint._xValue() == xValue))
                    {
                        groupMap.set(xValueIndex, groupMap.@get(xValueIndex) + Math.abs(innerPoint._value()));
                    }
                }
            }

            return groupMap.@get(xValueIndex).Value;
        }

        protected virtual IDimension _createXDimension(IEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var builder = new _DimensionBuilder();
            // Only the first X-type axis option is used. With none, both the builder and the value
            // filling receive null and use their defaults.
            var axisOptions = this._definition()._axisOptions.filter(a => a.type == AxisTypeOption.XAxis).ToList();
            var build = builder.build(encodingDefinition, axisOptions.Count > 0 ? axisOptions[0] : null);
            this._createDimensionValue(encodingDefinition, build, dataSource, axisOptions.Count > 0 ? axisOptions[0] : null);
            return build;
        }

        protected virtual IDimension _createYDimension(IEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var builder = new _DimensionBuilder();
            // Mirrors _createXDimension, but picks the first Y-type axis option.
            var axisOptions = this._definition()._axisOptions.filter(a => a.type == AxisTypeOption.YAxis).ToList();
            var build = builder.build(encodingDefinition, axisOptions.Count > 0 ? axisOptions[0] : null);
            this._createDimensionValue(encodingDefinition, build, dataSource, axisOptions.Count > 0 ? axisOptions[0] : null);
            return build;
        }

        /// <summary>
        /// Fills an ordinal dimension with the distinct groups found in the data source. For other
        /// scale types, or when there is no data source, the dimension stays as the builder
        /// produced it.
        /// </summary>
        protected void _createDimensionValue(IEncodingDefinition encodingDefinition, IDimension dimension, IDataSource dataSource, IAxisOption axisOption)
        {
            if (dataSource == null)
                return;

            ValueScaleType scaleType;
            // An explicit scale type on the axis option takes precedence over the default that the
            // builder derives from the encoding.
            if (axisOption != null && axisOption.scale != null && axisOption.scale.type != null)
                scaleType = axisOption.scale.type.Value;
            else
                scaleType = _DimensionBuilder._getDefaultScaleType(encodingDefinition);

            if (scaleType == ValueScaleType.Ordinal)
            {
                var groupingOptions = new List<QueryGroupByOption>();
                var aggregateOptions = new List<QueryAggregateOption>();

                // Each encoding kind the definition matches adds its own group-by, so a definition
                // matching several kinds adds several groupings. When excludeNulls is set, the
                // grouping carries the value filter.
                var aggregateValueEncodingDefinition = encodingDefinition is IAggregateValueEncodingDefinition ? encodingDefinition as IAggregateValueEncodingDefinition : null;
                if (aggregateValueEncodingDefinition != null)
                {
                    var filterDefinition = aggregateValueEncodingDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
                    groupingOptions.push(new QueryGroupByOption(new _GroupingDefinition(aggregateValueEncodingDefinition._getDataFieldDefinition(), aggregateValueEncodingDefinition._sortDefinition, filterDefinition)));
                }

                var xyValueEncodingDefinition = encodingDefinition is IXyValueEncodingDefinition ? encodingDefinition as IXyValueEncodingDefinition : null;
                if (xyValueEncodingDefinition != null)
                {
                    var filterDefinition = xyValueEncodingDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
                    groupingOptions.push(new QueryGroupByOption(new _GroupingDefinition(xyValueEncodingDefinition._getDataFieldDefinition(), xyValueEncodingDefinition._sortDefinition, filterDefinition)));
                }

                var xFieldEncodingDefinition = encodingDefinition is IXFieldEncodingDefinition ? encodingDefinition as IXFieldEncodingDefinition : null;
                if (xFieldEncodingDefinition != null)
                {
                    var filterDefinition = xFieldEncodingDefinition._excludeNulls ? _FilterDefinition._valueFilter : null;
                    // The x-field kind groups on its X data field definition rather than on the
                    // plain field.
                    groupingOptions.push(new QueryGroupByOption(new _GroupingDefinition(xFieldEncodingDefinition._getXDataFieldDefinition(), xFieldEncodingDefinition._sortDefinition, filterDefinition)));
                }

                aggregateOptions.push(this._buildTextQueryAggregateOptions().toArray());
                var filterOptions = new List<QueryFilterOption>();
                filterOptions.push(this._buildQueryFilterOptions().toArray());
                // The query applies the plot's filters, then the text aggregates, then the
                // groupings. Each resulting group becomes one candidate dimension value.
                var queryResult = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, this._definition()._pluginCollection).filter(filterOptions).aggregate(aggregateOptions).groupBy(groupingOptions).query();
                var map = new _Map<DataValueType, IDimensionValue>();

                foreach (var innerGroup in queryResult.groups)
                {
                    var dimensionValue = new _DimensionValue(innerGroup.key, new List<DataValueType> { innerGroup.key }, innerGroup.item);
                    // Candidates are checked by a string key built from their keys and raw value.
                    if (!map._has(this._generateHashKey(dimensionValue._keys, dimensionValue.rawValue)))
                    {
                        dimension._addValue(dimensionValue);
                        // This is called after the value is added, so it receives the new count:
                        // the first value gets 1, the second gets 2, and so on.
                        dimensionValue._updatevalue(dimension._dimensionValues().Count);
                    }
                }
            }
        }

        /// <summary>
        /// Traverses the category tree depth-first. Only leaves, which have no children, become
        /// dimension values, in traversal order, each carrying its full key path and its aggregate
        /// values.
        /// </summary>
        protected List<IDimensionValue> _buildDimensionValues(List<ICategoryDataModel> groups)
        {
            var result = new List<IDimensionValue>();

            _TreeNodeUtility._traverseDFS(groups, (group, _) =>
            {
                if (group._getChildren().Count == 0)
                {
                    var dimensionValue = new _DimensionValue(group.key, group._getKeys(), group._aggregateValues);
                    result.push(dimensionValue);
                }
            }, 0);

            return result;
        }

        /// <summary>
        /// Builds a key by joining the keys with no separator and appending the raw value's text.
        /// Dates are first converted to their numeric time value, so two equal instants give the
        /// same key. For example, keys A and B with raw value 3 give AB3.
        /// </summary>
        protected DataValueType _generateHashKey(List<DataValueType> keys, DataValueType rawValue)
        {
            var keyList = new List<DataValueType>();

            foreach (var key in keys)
            {
                if (key == null)
                {
                    keyList.push(key);
                }
                else if (key.Value is Date)
                {
                    keyList.push(((Date)key.valueOf()).valueOf());
                }
                else
                {
                    keyList.push(key);
                }
            }

            return keyList.join("") + (rawValue != null ? rawValue.toString() : null);
        }

        /// <summary>
        /// Marks series as filtered in place. A series with no points is marked alone. A series
        /// whose detail definition excludes nulls and which _isNulls reports as all null also has
        /// each of its points marked.
        /// </summary>
        protected void _excludeNullsFilterSeriesList(List<ICartesianSeriesDataModel> seriesList)
        {
            foreach (ICartesianSeriesDataModel series in seriesList)
            {
                var detail = series._detailValue();
                if(series._points().Count == 0)
                {
                    series._filtered = true;
                }
                else if (detail != null && detail._definition()._excludeNulls && series._isNulls())
                {
                    series._filtered = true;
                    foreach (var point in series.points())
                    {
                        point._filtered = true;
                    }
                }
            }
        }

        /// <summary>
        /// yValues must not be null. A missing x value or an empty y list means no point is
        /// created.
        /// </summary>
        protected bool _canCreatePoint(IDimensionValue xValue, List<IDimensionValue> yValues)
        {
            return xValue != null && yValues.Count > 0;
        }

        /// <summary>
        /// Returns null when no point can be made, or when the group's y definition is none of the
        /// handled kinds. _points skips such nulls.
        /// </summary>
        protected virtual ICartesianPointDataModel _createPoint(ICartesianGroupDataModel group, IDataSlices dataSlices, IDimensionValue xValue, List<IDimensionValue> yValues, IDetailValue detailValue, _Map<string, DataValueType> aggregateValues = null)
        {
            if (!this._canCreatePoint(xValue, yValues))
            {
                return null;
            }

            IValueEncodingDefinition valueDefinition = group._yValueDefinition();

            if (valueDefinition != null)
            {
                // The range check comes first, so a definition that is both range and aggregate
                // yields a range point. Aggregate and xy definitions share the same point model.
                if ((valueDefinition is IRangeValueEncodingDefinition ? (IRangeValueEncodingDefinition)valueDefinition : null) != null)
                {
                    return new _RangeValuePointDataModel(this, group, dataSlices, xValue, yValues, detailValue, aggregateValues);
                }
                else if ((valueDefinition is IAggregateValueEncodingDefinition ? (IAggregateValueEncodingDefinition)valueDefinition : null) != null)
                {
                    return new _XyValuePointDataModel(this, group, dataSlices, xValue, yValues, detailValue, aggregateValues);
                }
                else if ((valueDefinition is IXyValueEncodingDefinition ? (IXyValueEncodingDefinition)valueDefinition : null) != null)
                {
                    return new _XyValuePointDataModel(this, group, dataSlices, xValue, yValues, detailValue, aggregateValues);
                }
            }

            return null;
        }
    }
}
