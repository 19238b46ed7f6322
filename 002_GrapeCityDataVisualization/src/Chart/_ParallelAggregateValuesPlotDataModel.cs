/*
 * Builds the data for a parallel plot in which each aggregate value definition becomes one
 * category axis, and each group of the detail field becomes one series. Without a detail field,
 * the whole data set forms a single series. _initialize first creates the axes and an empty series
 * list from a grouped query of its own. It then runs a separate filtered, aggregated query per
 * value definition and appends one point per result group to the series whose key matches. Series
 * without points, and all-null series when the detail field excludes nulls, are dropped before the
 * results are stored in _seriesList and _categoryValues.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{

    public class _ParallelAggregateValuesPlotDataModel : _BaseParallelPlotDataModel
    {
        private readonly ISingleFieldDetailEncodingDefinition detailEncodingDefinition;
        /// <summary>
        /// Order matters: each definition's position in this list becomes its category index, so
        /// three definitions give axes 0, 1 and 2.
        /// </summary>
        private readonly List<IAggregateValueEncodingDefinition> valueDefinitions;

        public _ParallelAggregateValuesPlotDataModel(
            IParallelPlotDefinition definition,
            IDataSource dataSource,
            List<IAggregateValueEncodingDefinition> valueDefinitions,
            ISingleFieldDetailEncodingDefinition detailEncodingDefinition)
            : base(definition, dataSource)
        {
            this.valueDefinitions = valueDefinitions;
            this.detailEncodingDefinition = detailEncodingDefinition;
        }

        public override void _initialize()
        {
            var detailEncodingDefinition = this.detailEncodingDefinition;
            var dataSource = this._dataSource;
            var valueDefinitions = this.valueDefinitions;

            // Stays empty when there is no detail field, in which case each value query returns
            // ungrouped items rather than groups.
            var queryGroupByOption = new List<IQueryGroupByOption>();
            if (detailEncodingDefinition != null)
            {
                queryGroupByOption.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailEncodingDefinition._dataFieldDefinition, detailEncodingDefinition._sortDefinition)));
            }

            var queryAggregateOption = new List<IQueryAggregateOption>();
            // These shared filters are applied to every per-value query, and _createSeriesList
            // applies them too, so series and points are drawn from the same filtered rows.
            var queryFilterOption = this._buildQueryFilterOptions();

            var categoryValues = this._createCategoryValues(dataSource, valueDefinitions);
            var seriesList = this._createSeriesList();

            // Legend, tooltip, data label and extension aggregates are added to every per-value
            // query, so each point's item map also carries those values.
            queryAggregateOption.push(this._buildLegendQueryAggregateOptions().toArray());
            queryAggregateOption.push(this._buildTooltipQueryAggregateOptions().toArray());
            queryAggregateOption.push(this._buildDataLabelQueryAggregateOptions().toArray());
            queryAggregateOption.push(this._buildExtendQueryAggregateOptions().toArray());

            //users
            foreach (var valueDefinition in valueDefinitions)
            {
                var fieldDefinition = valueDefinition._fieldDefinition;
                // Matches by reference on the field definition object that _createCategoryValues
                // stored. If two value definitions share one field definition object, both resolve
                // to the first axis.
                var categoryValue = _Utility._find(categoryValues, a => a._getValueDataFieldDefinition() == fieldDefinition);
                if (categoryValue != null)
                {
                    // These filters and the aggregate below belong to this value definition alone
                    // and are rebuilt on each pass.
                    var filterOptions = new List<IQueryFilterOption>();
                    var userQueryAggregateOptions = new List<IQueryAggregateOption>();

                    // Adds a value filter on this field only, so null-excluding rows are dropped
                    // from this axis's query but still count when the series list is built.
                    if (valueDefinition._excludeNulls)
                    {
                        var fieldDefinitions = new List<IDataFieldDefinition>() { valueDefinition._fieldDefinition };
                        filterOptions.push(new _QueryFilterOption(_FilterDefinition._valueFilter, fieldDefinitions));
                    }
                    if (valueDefinition._filterDefinition != null)
                    {
                        filterOptions.push(new _QueryFilterOption(valueDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                    }

                    // A null aggregate falls back to Sum.
                    var aggregate = _EnumExtension._toNonNullEnum(valueDefinition._aggregate, Aggregate.Sum);
                    userQueryAggregateOptions.push(_buildQueryAggregateOption(fieldDefinition, aggregate));

                    // The same field and aggregate pair is used to build the key that reads this
                    // value's result out of each group's item map below.
                    string aggregateFieldKey = _QueryUtility._buildAggregateFieldKey(valueDefinition._fieldDefinition._getDataField(), aggregate);

                    IQueryResult result;
                    // The grouped and ungrouped queries differ only in groupBy; both apply the
                    // shared options before this value's own filters and aggregate.
                    if (detailEncodingDefinition != null)
                    {
                        result = dataSource._getDataSourceDefinition()._buildQuery(dataSource)
                            .filter(queryFilterOption)
                            .filter(filterOptions)
                            .groupBy(queryGroupByOption)
                            .aggregate(queryAggregateOption)
                            .aggregate(userQueryAggregateOptions)
                            .query();
                    }
                    else
                    {
                        result = dataSource._getDataSourceDefinition()._buildQuery(dataSource)
                            .filter(queryFilterOption)
                            .filter(filterOptions)
                            .aggregate(queryAggregateOption)
                            .aggregate(userQueryAggregateOptions)
                            .query();
                    }

                    if (detailEncodingDefinition != null)
                    {
                        foreach (var group in result.groups)
                        {

                            // Group keys come from this value's query, while the series come from
                            // _createSeriesList, which groups by the same detail field without
                            // this value's filters. A group with no series of equal key raises
                            // AssertError with KeyNotFoundError.
                            var series = _Utility._find(seriesList, s => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(group.key, s.key));
                            if (series == null)
                            {
                                throw new AssertError(ErrorCode.KeyNotFoundError);
                            }

                            var y = group.item._get(aggregateFieldKey);

                            // Each group contributes exactly one point to its series for this
                            // axis, so a series has at most one point per value definition.
                            var point = this._createPoint(group._dataSlices, series, categoryValue, new _DimensionValue(y), group.item);
                            series._getParallelPoints().push(point);
                        }
                    }
                    else
                    {
                        // Only the first item is read. No point is added when there is no item,
                        // when the series list is empty, or when the item's data slices have
                        // length 0, leaving this axis without a point.
                        IQueryItem item = result.items.Count > 0 ? result.items.get(0) : null;
                        if ((item != null) && (seriesList.Count > 0 && item._dataSlices._getLength() > 0))
                        {
                            var series = seriesList.get(0);

                            var y = item.item._get(aggregateFieldKey);

                            var point = this._createPoint(item._dataSlices, seriesList.get(0), categoryValue, new _DimensionValue(y), item.item);
                            series._getParallelPoints().push(point);
                        }
                    }
                }
            }

            this._seriesList = seriesList.filter(a =>
            {
                // A series is kept only if it received at least one point. When a detail field
                // with _excludeNulls is set, _isNulls must also report false for it.
                if (a._getParallelPoints().Count > 0
                    && (this.detailEncodingDefinition == null
                        || !this.detailEncodingDefinition._excludeNulls
                        || !a._isNulls()))
                {
                    return true;
                }
                return false;
            });
            this._categoryValues = categoryValues;
        }

        /// <summary>
        /// Runs a query with only the shared filters and the detail grouping, creating one series
        /// per group in result order. With no detail field it creates a single series over the
        /// model's own _dataSlices with a null detail value.
        /// </summary>
        protected List<IParallelSeriesData> _createSeriesList()
        {
            var queryGroupByOption = new List<IQueryGroupByOption>();
            var queryFilterOption = new List<IQueryFilterOption>();

            var detailEncodingDefinition = this.detailEncodingDefinition;

            if (detailEncodingDefinition != null)
            {
                queryGroupByOption.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailEncodingDefinition._dataFieldDefinition, detailEncodingDefinition._sortDefinition)));
            }
            queryFilterOption.push(this._buildQueryFilterOptions().toArray());

            var result = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource)
                .filter(queryFilterOption)
                .groupBy(queryGroupByOption)
                .query();

            var seriesList = new List<IParallelSeriesData>();

            if (detailEncodingDefinition != null)
            {
                foreach (var group in result.groups)
                {
                    var series = this._createSeries(group._dataSlices, new _DetailValue(detailEncodingDefinition, group.key));
                    seriesList.push(series);
                }
            }
            else
            {
                var series = this._createSeries(this._dataSlices, null);
                seriesList.push(series);
            }

            return seriesList;
        }

        /// <summary>
        /// Builds one axis per definition. The data value type comes from _toDataValueTypeOrNull
        /// applied to the field's encoding name, the label from the field definition, and the index
        /// from the list's count before the push.
        /// </summary>
        protected List<IParallelCategoryValueModel> _createCategoryValues(IDataSource dataSource, List<IAggregateValueEncodingDefinition> valueDefinitions)
        {
            var categoryValues = new List<IParallelCategoryValueModel>();

            foreach (var valueDefinition in valueDefinitions)
            {
                var fieldDefinition = valueDefinition._fieldDefinition;
                categoryValues.push(new _ParallelCategoryValueModel(_DataValueTypeUtility._toDataValueTypeOrNull(fieldDefinition._getDataField()._getEncodingName()), fieldDefinition._label, fieldDefinition, categoryValues.Count));
            }

            return categoryValues;
        }

        /// <summary>
        /// Extension values are derived from the same aggregate map through _getExtendValues, and
        /// the full map is also kept on the point.
        /// </summary>
        protected IParallelPointData _createPoint(IDataSlices dataSlices, IParallelSeriesData series, IParallelCategoryValueModel categoryValue, IDimensionValue yValue, _Map<string, DataValueType> aggregateValues)
        {
            return new _ParallelPointDataModel(series, dataSlices, categoryValue, yValue, this._getExtendValues(aggregateValues), aggregateValues);
        }

        /// <summary>
        /// Passes this model as the series owner together with the series' slices and detail value.
        /// </summary>
        protected IParallelSeriesData _createSeries(IDataSlices dataSlices, IDetailValue detailValue)
        {
            return new _ParallelSeriesDataModel(this, dataSlices, detailValue);
        }
    }
}
