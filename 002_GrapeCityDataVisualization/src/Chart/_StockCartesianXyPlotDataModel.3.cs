/*
 * Builds the data model for a stock (high/low/open/close) cartesian plot. The x and y dimension
 * overrides first try a stock-specific dimension builder with the first axis option of the
 * matching type, and fall back to the base class when that builder yields null. _createPoints
 * reads each group's x and y dimensions and encodings. It then runs one query per group that
 * selects the x field, the four price fields and an optional detail field, applies filters and
 * aggregates, and turns each non-empty result row into a stock point. Each point is appended to
 * its series, its group and the returned list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockCartesianXyPlotDataModel<TDefinition> : _CartesianXyPlotDataModel<TDefinition> where TDefinition : class, ICartesianPlotDefinition
    {
        public _StockCartesianXyPlotDataModel(TDefinition definition, IDataSource dataSource) : base(definition, dataSource) { }

        /// <summary>
        /// Only the first X-type entry in the definition's axis options is passed to the builder,
        /// so any further X axes are ignored here; with no X axis the builder receives null.
        /// </summary>
        protected override IDimension _createXDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var dimensionBuilder = new _StockDimensionBuilder();

            var horizontalAxisOptions = this._definition._axisOptions.filter(a => a.type == AxisType.X);
            var columnAxis = horizontalAxisOptions.Count > 0 ? horizontalAxisOptions.get(0) : null;
            
            // A null result means the stock builder did not produce a dimension, so the ordinary
            // cartesian x dimension is created instead.
            var dimension = dimensionBuilder.build(encodingDefinition, columnAxis, this._definition);
            if (dimension != null)
                return dimension;
            else
                return base._createXDimension(encodingDefinition, dataSource);
        }

        /// <summary>
        /// Mirrors the x override: the first Y-type axis option, or null when there is none, goes
        /// to the stock builder, and the base y dimension is used when the builder returns null.
        /// </summary>
        protected override IDimension _createYDimension(IDimensionEncodingDefinition encodingDefinition, IDataSource dataSource)
        {
            var dimensionBuilder = new _StockDimensionBuilder();

            var verticalAxisOptions = this._definition._axisOptions.filter(a => a.type == AxisType.Y);
            var columnAxis = verticalAxisOptions.Count > 0 ? verticalAxisOptions.get(0) : null;
            var dimension = dimensionBuilder.build(encodingDefinition, columnAxis, this._definition);
            if (dimension != null)
                return dimension;
            else
                return base._createYDimension(encodingDefinition, dataSource);
        }

        protected override List<ICartesianPointData> _createPoints(List<ICartesianGroupData> groups)
        {
            // When there is no cluster or stack detail encoding, every row is assigned to the
            // group's first series instead of being routed by detail key.
            ISingleFieldDetailEncodingDefinition detailEncoding = this._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();

            // One formatter instance is built up front and shared by every point created below.
            var stringFormatter = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._pluginCollection);

            var pointsData = new List<ICartesianPointData>();

            foreach (var groupData in groups)
            {
                var xDimension = groupData._x();
                var yDimension = groupData._y();

                // Maps each series' detail key to that series so that result rows can be routed
                // back to it; series without a detail value cannot be found through this map.
                var detailValueSeriesMap = new _Map<DataValueType, ICartesianSeriesData>();
                foreach (var item in groupData._getCartesianSeriesListData())
                {
                    if (item._detailValue() != null)
                        detailValueSeriesMap._set(item._detailValue()._key(), item);
                }

                // Existing x dimension values are indexed by raw value only for a linear default
                // scale; for other scales the map stays empty, so every row gets a new dimension
                // value built from the raw x value.
                var xLables = new _Map<DataValueType, IDimensionValue>();
                if (xDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Linear)
                {
                    foreach (var dimensionValue in xDimension._dimensionValues())
                    {
                        xLables._set(dimensionValue.rawValue, dimensionValue);
                    }
                }

                var yLabels = new _Map<DataValueType, IDimensionValue>();
                if (yDimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Linear)
                {
                    foreach (var dimensionValue in yDimension._dimensionValues())
                    {
                        yLabels._set(dimensionValue.rawValue, dimensionValue);
                    }
                }

                // Both casts yield null when the encoding is not of the expected type, and then
                // the group produces no points because the query block below is skipped.
                var dimensionXEncoding = groupData._xEncodingDefinition() is IXFieldEncodingDefinition ? groupData._xEncodingDefinition() as IXFieldEncodingDefinition : null;
                var yValueEncoding = groupData._yValueDefinition() is IHlocStockValueEncodingDefinition ? groupData._yValueDefinition() as IHlocStockValueEncodingDefinition : null;

                var queryFilterOption = new List<IQueryFilterOption>();
                var queryAggregateOption = new List<IQueryAggregateOption>();
                var querySelectOption = new List<IQuerySelectOption>();
                var query = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource);
                if (dimensionXEncoding != null && yValueEncoding != null)
                {
                    var dimensionHighEncoding = yValueEncoding._highFieldDefinition;
                    var dimensionLowEncoding = yValueEncoding._lowFieldDefinition;
                    var dimensionOpenEncoding = yValueEncoding._openFieldDefinition;
                    var dimensionCloseEncoding = yValueEncoding._closeFieldDefinition;

                    // Select order is x first, then high, low, open, close and detail, each added
                    // only when its field definition exists.
                    querySelectOption.push(this._buildQuerySelectOption(dimensionXEncoding._getXDataFieldDefinition()));
                    if (dimensionHighEncoding != null)
                        querySelectOption.push(this._buildQuerySelectOption(dimensionHighEncoding));
                    if (dimensionLowEncoding != null)
                        querySelectOption.push(this._buildQuerySelectOption(dimensionLowEncoding));
                    if (dimensionOpenEncoding != null)
                        querySelectOption.push(this._buildQuerySelectOption(dimensionOpenEncoding));
                    if (dimensionCloseEncoding != null)
                        querySelectOption.push(this._buildQuerySelectOption(dimensionCloseEncoding));
                    if (detailEncoding != null)
                        querySelectOption.push(this._buildQuerySelectOption(detailEncoding._dataFieldDefinition));

                    if (!dimensionXEncoding._excludeNulls)
                        queryFilterOption.push(new _QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition> { dimensionXEncoding._getXDataFieldDefinition() }));
                    if (!yValueEncoding._excludeNulls)
                    {
                        var definitions = new List<IDataFieldDefinition>();
                        if (dimensionHighEncoding != null)
                            definitions.push(dimensionHighEncoding);
                        if (dimensionLowEncoding != null)
                            definitions.push(dimensionLowEncoding);
                        if (dimensionOpenEncoding != null)
                            definitions.push(dimensionOpenEncoding);
                        if (dimensionCloseEncoding != null)
                            definitions.push(dimensionCloseEncoding);
                        // The filter covers only the price fields that are present, so with no
                        // price fields defined its field list is empty.
                        queryFilterOption.push(new _QueryFilterOption(_FilterDefinition._valueFilter, definitions));
                    }
                    if (yValueEncoding._filterDefinition != null)
                        queryFilterOption.push(new _QueryFilterOption(yValueEncoding._filterDefinition, new List<IDataFieldDefinition>()));

                    // Each helper's options are appended as a whole array, so legend, tooltip,
                    // data label and extend aggregates all join the same aggregate list after the
                    // field-specific filters.
                    queryAggregateOption.push(this._buildLegendQueryAggregateOptions().ToArray());
                    queryFilterOption.push(this._buildQueryFilterOptions().ToArray());
                    queryAggregateOption.push(this._buildTooltipQueryAggregateOptions().ToArray());
                    queryAggregateOption.push(this._buildDataLabelQueryAggregateOptions().ToArray());
                    queryAggregateOption.push(this._buildExtendQueryAggregateOptions().ToArray());

                    // The query runs as filter, then select, then aggregate, and finally executes;
                    // the select and aggregate options shape which fields each result item
                    // carries.
                    var queryData = query.filter(queryFilterOption)
                        .select(querySelectOption)
                        .aggregate(queryAggregateOption).query();
                    foreach (var item in queryData.items)
                    {
                        // Rows whose data slice list is empty produce no point.
                        if (item._dataSlices._getLength() <= 0)
                            continue;

                        // The raw x value is read by field name from the result item and matched
                        // against the linear-axis index; on a miss it is wrapped in a dimension
                        // value with no extra information.
                        var xLabel = item.item._get(dimensionXEncoding._getXDataFieldDefinition()._getDataField()._getName());
                        var xLabelDimension = xLables._get(xLabel);
                        if (xLabelDimension == null)
                            xLabelDimension = new _DimensionValue(xLabel, null, null);

                        IDetailValue detailValue = null;
                        // The default target is the group's first series; with a detail encoding
                        // it is replaced by the map lookup, which can come back null when no
                        // series has that key.
                        ICartesianSeriesData cartesianSeriesData = groupData._getCartesianSeriesListData().get(0);
                        if (detailEncoding != null)
                        {
                            detailValue = new _DetailValue(detailEncoding, item.item._get(detailEncoding._dataFieldDefinition._getDataField()._getName()));
                            cartesianSeriesData = detailValueSeriesMap._get(detailValue._key());
                        }

                        // Exactly four values are always pushed in the fixed order high, low,
                        // open, close, with null standing in for an absent field so that positions
                        // stay stable; for example, an encoding with only open and close yields
                        // [null, null, open, close].
                        var stockValues = new List<IDimensionValue>();
                        var highValue = dimensionHighEncoding != null ? item.item._get(dimensionHighEncoding._getDataField()._getName()) : null;
                        var lowValue = dimensionLowEncoding != null ? item.item._get(dimensionLowEncoding._getDataField()._getName()) : null;
                        var openValue = dimensionOpenEncoding != null ? item.item._get(dimensionOpenEncoding._getDataField()._getName()) : null;
                        var closeValue = dimensionCloseEncoding != null ? item.item._get(dimensionCloseEncoding._getDataField()._getName()) : null;

                        stockValues.push(new _DimensionValue(highValue, null, null));
                        stockValues.push(new _DimensionValue(lowValue, null, null));
                        stockValues.push(new _DimensionValue(openValue, null, null));
                        stockValues.push(new _DimensionValue(closeValue, null, null));

                        var pointData = new _StockValuePointDataModel<ICartesianGroupData>(
                            groupData,
                            item._dataSlices,
                            xLabelDimension,
                            stockValues,
                            detailValue,
                            stringFormatter,
                            this._getExtendValues(item.item),
                            item.item);

                        // A point whose series could not be resolved is still added to the group
                        // and to the returned list, just not to any series.
                        if (cartesianSeriesData != null)
                            cartesianSeriesData._getCartesianPointsData().push(pointData);
                        pointsData.push(pointData);
                        groupData._getCartesianPointsData().push(pointData);
                    }
                }
            }

            // Points are returned in group order, and within a group in query-result order.
            return pointsData;
        }
    }
}
