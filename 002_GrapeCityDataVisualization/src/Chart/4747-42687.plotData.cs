/*
 * Builds the series and points of a parallel plot whose axes are a list of value fields.
 * _initialize runs one data-source query that selects each value field plus an optional detail
 * field. It then turns each non-empty result row into one series, with one point per axis in axis
 * order. Axes, series and points come from the protected helpers. _categoryValues is set before
 * any row is read, and _seriesList is replaced once all rows are done.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelValuePlotDataModel : _BaseParallelPlotDataModel<IParallelValueEncodingDefinition>
    {
        public _ParallelValuePlotDataModel(IParallelPlotDefinition definition, IDataSource dataSource, PluginCollection pluginCollection, IParallelValueEncodingDefinition valueDefinition)
            : base(definition, dataSource, pluginCollection, valueDefinition)
        {
        }
        /// <summary>
        /// Reads _dataSource, _valueDefinition, _definition and _pluginCollection from the base
        /// class, and overwrites _categoryValues and _seriesList each time it runs.
        /// </summary>
        public override void _initialize()
        {
            var dataSource = this._dataSource;
            var query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(dataSource, null, this._pluginCollection);
            this._categoryValues = this._createCategoryValues(dataSource, this._valueDefinition).toArray();
            var selectOptions = new List<QuerySelectOption>();
            foreach (var x in this._categoryValues)
            {
                selectOptions.push(new QuerySelectOption[] { new QuerySelectOption(x._getDataFieldDefinition()) });
            }
            var orderbyOptions = new List<QueryOrderByOption>();
            // The optional single detail field splits rows into series. It is added to the
            // selection, and its sort definition orders the result; without it, no ordering is
            // requested.
            var sd = this._definition._getGenericEncodingsDefinition()._getSingleFieldDetailDefinition();
            if (sd != null)
            {
                selectOptions.push(new QuerySelectOption[] { new QuerySelectOption(sd._dataFieldDefinition) });
                orderbyOptions.push(new QueryOrderByOption[] { new QueryOrderByOption(sd._sortDefinition, sd._dataFieldDefinition) });
            }
            var postFilterOptions = new List<QueryFilterOption>();
            // With _excludeNulls set, a value filter over all value fields is applied. The value
            // definition's own filter, if any, is added after it with an empty field list.
            if (this._valueDefinition._excludeNulls)
            {
                var fields = this._valueDefinition._getFieldDefinitions().asArray();
                postFilterOptions.push(new QueryFilterOption[] { new QueryFilterOption(_FilterDefinition._valueFilter, fields) });
            }
            if (this._valueDefinition._filterDefinition != null)
            {
                postFilterOptions.push(new QueryFilterOption[] { new QueryFilterOption(this._valueDefinition._filterDefinition, new List<IDataFieldDefinition>()) });
            }
            var aggregateOptions = new List<QueryAggregateOption>();
            aggregateOptions.push(this._buildExtendQueryAggregateOptions().toArray());
            aggregateOptions.push(this._buildTooltipQueryAggregateOptions().toArray());
            aggregateOptions.push(this._buildDataLabelQueryAggregateOptions().toArray());
            // The shared builders' filter and aggregate options are appended after the
            // value-specific ones. The query is then chained as filter, order by, select and
            // aggregate, and run by query().
            postFilterOptions.push(this._buildQueryFilterOptions().toArray());
            aggregateOptions.push(this._buildLegendQueryAggregateOptions().toArray());
            var dataSlices = query.filter(postFilterOptions).orderBy(orderbyOptions).select(selectOptions).aggregate(aggregateOptions).query();
            var items = dataSlices.items;
            var seriesList = new List<IParallelSeriesData>();
            foreach (var item in items)
            {
                // A row whose data slices are empty produces no series.
                if (item._dataSlices._getLength() <= 0)
                    continue;
                IDetailValue detailValue = null;
                // A row's detail field value becomes the series' detail value, which the series
                // key then returns. Without a detail field, the key stays null.
                if (sd != null)
                {
                    var v = item.item._get(sd._dataFieldDefinition._getFieldName());
                    detailValue = new _DetailValue(sd, v);
                }
                var series = this._createSeries(item._dataSlices, this._valueDefinition, detailValue);
                var points = new List<IParallelPointData>();
                foreach (var c in this._categoryValues)
                {
                    // The row's value in this axis's field becomes the point's y value. With axes
                    // A, B, C, a row {A:1, B:null, C:4} yields three points, and the middle one
                    // has a null value.
                    var v = item.item._get(c._getDataFieldDefinition()._getFieldName());
                    var p = this._createPoint(item._dataSlices, series, c, new _DimensionValue(v, null, null), item.item);
                    if (p != null)
                    {
                        points.push(new IParallelPointData[] { p });
                    }
                }
                // A series is kept only if it has points. When the detail field excludes nulls, a
                // series whose every point value is null is dropped too.
                if (points.Count > 0)
                {
                    series._getParallelPoints().push(points.toArray());
                    if (sd != null)
                    {
                        if (!sd._excludeNulls || !series._isNulls())
                        {
                            seriesList.push(new IParallelSeriesData[] { series });
                        }
                    }
                    else
                    {
                        seriesList.push(new IParallelSeriesData[] { series });
                    }
                }
            }
            this._seriesList = seriesList.toArray();
        }
        /// <summary>
        /// Makes one axis per value field, in field order, using the field name as the value and
        /// the field label as the label. The index given is the list's current count, so fields X,
        /// Y, Z get indices 0, 1 and 2; no value fields gives an empty list.
        /// </summary>
        protected List<IParallelCategoryValueModel> _createCategoryValues(IDataSource dataSource, IParallelValueEncodingDefinition valueDefinition)
        {
            var valueFields = valueDefinition._getFieldDefinitions();
            var categoryValues = new List<IParallelCategoryValueModel>();
            for (var i = 0; i < valueFields.Length; i++)
            {
                var valueField = valueFields[i];
                categoryValues.push(new IParallelCategoryValueModel[] { new _ParallelCategoryValueModel(
                                    valueField._getFieldName().toDataValueType(),
                                    valueField._label,
                                    valueField,
                                    categoryValues.Count
                                    ) });
            }
            return categoryValues;
        }
        /// <summary>
        /// The row's aggregate map is used twice: as the point's aggregate values, and through
        /// _getExtendValues as the source of its extend values.
        /// </summary>
        protected IParallelPointData _createPoint(IDataSlices dataSlices, IParallelSeriesData series, IParallelCategoryValueModel categoryValue, IDimensionValue yValue, _Map <string, DataValueType> aggregateValues)
        {
            return new _ParallelPointDataModel(series, dataSlices, categoryValue, yValue, this._getExtendValues(aggregateValues), aggregateValues);
        }
        /// <summary>
        /// Each series keeps a reference to this plot, which _getParallelPlot returns.
        /// </summary>
        protected IParallelSeriesData _createSeries(IDataSlices dataSlices, IParallelValueEncodingDefinition valueDefinition, IDetailValue detailValue)
        {
            return new _ParallelValueSeriesDataModel(this, dataSlices, valueDefinition, detailValue);
        }
    }
}
