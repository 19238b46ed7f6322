/*
 * Builds the data model for a stock plot, where each point carries high, low, open and close
 * values on Cartesian axes. The X and Y dimensions first come from a stock-specific dimension
 * builder, which is given the first axis option of the matching axis type. When that builder
 * returns null, the base implementation builds the dimension instead. Points are built group by
 * group. For each group, the data source is queried for the x field, the defined price fields and
 * an optional detail field, with filters and aggregates added. Each returned row becomes one stock
 * point, which goes into the result list and its group, and also into a series when one is
 * matched.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockCartesianXyPlotDataModel : _CartesianXyPlotDataModel
    {
        /// <summary>
        /// Passes every argument to the base model unchanged and adds no state of its own.
        /// </summary>
        public _StockCartesianXyPlotDataModel(ICartesianPlotDefinition definition, IDataSource dataSource, PluginCollection pluginCollection) :
            base(definition, dataSource, pluginCollection)
        {
            
        }

        /// <summary>
        /// Only the first X axis option is used, and null is passed when there is none. A null
        /// result from the stock builder falls back to the base X dimension.
        /// </summary>
        protected override IDimension _createXDimension(IEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var dimensionBuilder = new _StockDimensionBuilder();
            var axisOptions = _definition._axisOptions.filter(a => a.type == AxisType.X);
            var dimension = dimensionBuilder.build(encodingDefinition, axisOptions.Count > 0 ? axisOptions.get(0) : null);
            return dimension != null ? dimension : base._createXDimension(encodingDefinition, dataSource);
        }

        /// <summary>
        /// Mirrors the X case: the builder gets the first Y axis option, and the base Y dimension
        /// is used when the builder returns null.
        /// </summary>
        protected override IDimension _createYDimension(IEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var dimensionBuilder = new _StockDimensionBuilder();
            var axisOptions = _definition._axisOptions.filter(a => a.type == AxisType.Y);
            var dimension = dimensionBuilder.build(encodingDefinition, axisOptions.Count > 0 ? axisOptions.get(0) : null);
            return dimension != null ? dimension : base._createYDimension(encodingDefinition, dataSource);
        }

        /// <summary>
        /// A group yields no points unless its x encoding is an IXFieldEncodingDefinition and its y
        /// value encoding is an IHlocStockValueEncodingDefinition. An empty group list returns an
        /// empty list.
        /// </summary>
        protected override List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups)
        {
            var generic = _definition._getGenericEncodingsDefinition();
            var detailEncodingDefinition = generic._getClusterOrStackDetailEncodingDefinition();

            // A single string format is created once and shared by every point built in this call.
            var stringFormat = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _pluginCollection);

            var points = new List<ICartesianPointData>();
            foreach (var group in groups)
            {
                IDimension xDimension = group._x();
                IDimension yDimension = group._y();
                // Maps each series' detail key to that series so that query rows can later be
                // routed to the series with the same detail value. Series without a detail value
                // are left out, and a later series with the same key replaces an earlier one.
                var xDimensionValues = new _Map<Options.DataValueType, ICartesianSeriesData>();
                foreach (var seriesData in group._getCartesianSeriesListData())
                {
                    if (seriesData._detailValue() != null)
                        xDimensionValues._set(seriesData._detailValue()._key(), seriesData);
                }

                // Filled only for an ordinal x scale. For any other scale every lookup misses, so
                // each row gets a new _DimensionValue built from its raw x value.
                var xDimensionValueMap = new _Map<Options.DataValueType, IDimensionValue>();
                if (xDimension._getDefinition()._getDefaultScaleType() == DefaultScaleType.ordinal)
                {
                    foreach (var dv in xDimension._dimensionValues())
                        xDimensionValueMap._set(dv.rawValue, dv);
                }
                var yDimensionValueMap = new _Map<Options.DataValueType, IDimensionValue>();
                if (yDimension._getDefinition()._getDefaultScaleType() == DefaultScaleType.ordinal)
                {
                    foreach (var dv in yDimension._dimensionValues())
                        yDimensionValueMap._set(dv.rawValue, dv);
                }

                // Each cast yields null when the type does not match, and a null here skips the
                // query for the whole group.
                var xEncodingDefinition = group._xEncodingDefinition() is IXFieldEncodingDefinition ? group._xEncodingDefinition() as IXFieldEncodingDefinition : null;
                var yEncodingDefinition = group._yValueDefinition() is IHlocStockValueEncodingDefinition ? group._yValueDefinition() as IHlocStockValueEncodingDefinition : null;

                var queryFilters = new List<QueryFilterOption>();
                var selects = new List<QuerySelectOption>();
                var aggregates = new List<QueryAggregateOption>();

                // A fresh query is built for each group, so the filters, selects and aggregates
                // below do not carry over between groups.
                var query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(this._dataSource, null, _pluginCollection);

                if (xEncodingDefinition != null)
                {
                    if (yEncodingDefinition != null)
                    {
                        var highFieldDefinition = yEncodingDefinition._highFieldDefinition;
                        var lowFieldDefinition = yEncodingDefinition._lowFieldDefinition;
                        var openFieldDefinition = yEncodingDefinition._openFieldDefinition;
                        var closeFieldDefinition = yEncodingDefinition._closeFieldDefinition;

                        // The x field is always selected first. Price fields are selected only
                        // when defined, so a stock definition may omit some of them, for example
                        // open.
                        selects.push(new QuerySelectOption(xEncodingDefinition._getXDataFieldDefinition()));
                        if (highFieldDefinition != null) selects.push(new QuerySelectOption(highFieldDefinition));
                        if (lowFieldDefinition != null) selects.push(new QuerySelectOption(lowFieldDefinition));
                        if (openFieldDefinition != null) selects.push(new QuerySelectOption(openFieldDefinition));
                        if (closeFieldDefinition != null) selects.push(new QuerySelectOption(closeFieldDefinition));
                        if (detailEncodingDefinition != null) selects.push(new QuerySelectOption(detailEncodingDefinition._dataFieldDefinition));
                        if (xEncodingDefinition._excludeNulls) queryFilters.push(new QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>() { xEncodingDefinition._getXDataFieldDefinition() }));
                        // A single value filter covers all defined price fields together, rather
                        // than one filter per field.
                        if (yEncodingDefinition._excludeNulls)
                        {
                            var yFieldDefinitions = new List<IDataFieldDefinition>();
                            if (highFieldDefinition != null) yFieldDefinitions.push(highFieldDefinition);
                            if (lowFieldDefinition != null) yFieldDefinitions.push(lowFieldDefinition);
                            if (openFieldDefinition != null) yFieldDefinitions.push(openFieldDefinition);
                            if (closeFieldDefinition != null) yFieldDefinitions.push(closeFieldDefinition);
                            queryFilters.push(new QueryFilterOption(_FilterDefinition._valueFilter, yFieldDefinitions));
                        }

                        // The y filter definition is applied with an empty field list.
                        if (yEncodingDefinition._filterDefinition != null)
                            queryFilters.push(new QueryFilterOption(yEncodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));

                        // Legend, tooltip, data-label and extended aggregates are appended in that
                        // order, followed by the filters from _buildQueryFilterOptions.
                        aggregates.push(_buildLegendQueryAggregateOptions().toArray());

                        aggregates.push(_buildTooltipQueryAggregateOptions().toArray());

                        aggregates.push(_buildDataLabelQueryAggregateOptions().toArray());

                        aggregates.push(_buildExtendQueryAggregateOptions().toArray());

                        queryFilters.push(_buildQueryFilterOptions().toArray());

                        foreach (var querySeriesData in query.filter(queryFilters).select(selects).aggregate(aggregates).query().items)
                        {
                            // Rows with no data slices are skipped and produce no point.
                            if (querySeriesData._dataSlices._getLength() <= 0) continue;
                            var xValue = querySeriesData.item._get(xEncodingDefinition._getXDataFieldDefinition()._getFieldName());
                            // For an ordinal x scale this reuses the dimension's existing value
                            // for the raw x. On a miss, a new value is created.
                            IDimensionValue xDimensionValue = xDimensionValueMap._get(xValue);
                            if (xDimensionValue == null)
                                xDimensionValue = new _DimensionValue(xValue);

                            // The list always holds four entries in the order high, low, open,
                            // close. A missing field still adds a value wrapping null, so
                            // positions stay fixed; for example, a definition without open gives
                            // [high, low, null, close].
                            var yValues = new List<IDimensionValue>();
                            var highValue = highFieldDefinition != null ? (Options.DataValueType)querySeriesData.item._get(highFieldDefinition._getFieldName()) : null;
                            var lowValue = lowFieldDefinition != null ? (Options.DataValueType)querySeriesData.item._get(lowFieldDefinition._getFieldName()) : null;
                            var openValue = openFieldDefinition != null ? (Options.DataValueType)querySeriesData.item._get(openFieldDefinition._getFieldName()) : null;
                            var closeValue = closeFieldDefinition != null ? (Options.DataValueType)querySeriesData.item._get(closeFieldDefinition._getFieldName()) : null;

                            yValues.push(new _DimensionValue(highValue));
                            yValues.push(new _DimensionValue(lowValue));
                            yValues.push(new _DimensionValue(openValue));
                            yValues.push(new _DimensionValue(closeValue));

                            _DetailValue detailValue = null;
                            // The point defaults to the group's first series. With a detail
                            // encoding, the row's detail key picks the series instead, and a key
                            // with no matching series leaves seriesData null.
                            ICartesianSeriesData seriesData = group._getCartesianSeriesListData().get(0);
                            if (detailEncodingDefinition != null)
                            {
                                detailValue = new _DetailValue(detailEncodingDefinition, querySeriesData.item._get(detailEncodingDefinition._dataFieldDefinition._getFieldName()));
                                seriesData = xDimensionValues._get(detailValue._key());
                            }

                            // The point keeps the row's data slices, its extended values and the
                            // raw row item alongside the x and y values.
                            var point = new _StockValuePointDataModel(group, querySeriesData._dataSlices, xDimensionValue, yValues, detailValue, stringFormat, _getExtendValues(querySeriesData.item), querySeriesData.item);

                            // A point with no matching series is not added to any series, but it
                            // is still added to the group and to the result.
                            if (seriesData != null)
                                seriesData._getCartesianPointsData().push(point);
                            points.push(point);
                            group._getCartesianPointsData().push(point);
                        }
                    }
                }
            }

            return points;
        }
    }
}
