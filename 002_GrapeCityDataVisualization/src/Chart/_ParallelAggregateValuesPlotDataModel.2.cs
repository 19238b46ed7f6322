/*
 * Builds the series, axes and points of a parallel plot in which each axis is one aggregated value
 * field and each series is one group of an optional detail field. Initialization first creates one
 * axis model per value definition and one series per detail group, using a query with only the
 * base filters. It then runs a separate query per axis, adding that axis's own null and filter
 * options, and appends one point per resulting group to the series with the same key. Series that
 * end with no points, or null-keyed series when the detail excludes nulls, are dropped before the
 * lists are stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization;using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelAggregateValuesPlotDataModel : _BaseParallelPlotDataModel
    {
        /// <summary>
        /// Optional detail encoding; when null the plot has a single series built from all of the
        /// model's data slices.
        /// </summary>
        private readonly ISingleFieldDetailEncodingDefinition _detailEncodingDefinition;
        /// <summary>
        /// One entry per axis, in axis order; each entry supplies the field, aggregate, null
        /// handling and filter for that axis.
        /// </summary>
        private readonly List<IAggregateValueEncodingDefinition> _valueDefinitions;

        /// <summary>
        /// Stores the definitions without checking them; nothing is queried until _initialize runs.
        /// </summary>
        public _ParallelAggregateValuesPlotDataModel(IParallelPlotDefinition definition, IDataSource dataSource, List<IAggregateValueEncodingDefinition> valueDefinitions, ISingleFieldDetailEncodingDefinition detailEncodingDefinition)
            :base(definition, dataSource)
        {
            this._valueDefinitions = valueDefinitions;
            this._detailEncodingDefinition = detailEncodingDefinition;
        }

        public override void _initialize()
        {
            var dataSource = this._dataSource;

            var valueDefinitions = this._valueDefinitions;

            var detailFieldDefinition = this._detailEncodingDefinition;
            var grouping = detailFieldDefinition;

            // Axes and series must exist before the loop below, because every point is attached to
            // an existing series and axis rather than creating them.
            var categoryValues = this._createCategoryValues(dataSource, valueDefinitions);
            var seriesList = this._createSeriesList();

            var queryGroupByOptionList = new List<IQueryGroupByOption>();
            var queryAggregateOptionList = new List<IQueryAggregateOption>();
            // The base filters are also used by _createSeriesList, so both queries start from the
            // same filtered rows.
            var baseQueryFilterOptions = this._buildQueryFilterOptions();

            if (grouping != null)
            {
                var field = grouping._dataFieldDefinition;
                queryGroupByOptionList.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(field, grouping._sortDefinition, null, null), null));
            }

            // These shared aggregates are identical for every axis and go into each per-axis query
            // alongside that axis's own aggregate.
            queryAggregateOptionList.push(this._buildLegendQueryAggregateOptions().toArray());
            queryAggregateOptionList.push(this._buildDataLabelQueryAggregateOptions().toArray());
            queryAggregateOptionList.push(this._buildExtendQueryAggregateOptions().toArray());
            queryAggregateOptionList.push(this._buildTooltipQueryAggregateOptions().toArray());

            foreach (var encodingDefinition in valueDefinitions)
            {
                var valueDataFieldDefinition = encodingDefinition._fieldDefinition;

                // Matches by the same field-definition object that _createCategoryValues stored,
                // so each value definition finds the axis built from it.
                var categoryValue = categoryValues._find(a => a._getValueDataFieldDefinition() == valueDataFieldDefinition);

                if (categoryValue != null)
                {
                    var queryFilterOptionList = new List<IQueryFilterOption>();
                    var addQueryAggregateOptionList = new List<IQueryAggregateOption>();

                    // Null exclusion is applied per axis, so a row with a null in one value field
                    // is removed only from that axis's query.
                    if (encodingDefinition._excludeNulls)
                    {
                        var fieldDefinitions = new List<IDataFieldDefinition>() { encodingDefinition._fieldDefinition };

                        queryFilterOptionList.push(new _QueryFilterOption(_FilterDefinition._valueFilter, fieldDefinitions));
                    }

                    if (encodingDefinition._filterDefinition != null)
                    {
                        queryFilterOptionList.push(new _QueryFilterOption(encodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));
                    }

                    // A definition with no aggregate falls back to the default aggregate, and the
                    // same aggregate builds both the option and the key used to read the result.
                    var aggregate = encodingDefinition._aggregate._toNonNullEnum(Aggregate._Default);
                    var aggregateFieldKey = _QueryUtility._buildAggregateFieldKey(encodingDefinition._fieldDefinition._getDataField(), aggregate);

                    addQueryAggregateOptionList.push(this._buildQueryAggregateOption(valueDataFieldDefinition, aggregate));

                    // Queried once per axis so that one axis's filters never remove rows from
                    // another axis.
                    var queryResult = dataSource._getDataSourceDefinition()._buildQuery(dataSource)
                        .filter(baseQueryFilterOptions)
                        .filter(queryFilterOptionList)
                        .groupBy(queryGroupByOptionList)
                        .aggregate(queryAggregateOptionList)
                        .aggregate(addQueryAggregateOptionList)
                        .query();

                    if (detailFieldDefinition != null)
                    {
                        var valuesRootGroup = queryResult.groups;

                        foreach (var valueLeafGroup in valuesRootGroup)
                        {
                            // Groups are matched to series by key with the data-value comparer;
                            // the series came from the same grouping with fewer filters, so a
                            // group without a series is treated as an internal error.
                            var series = seriesList._find(a => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(valueLeafGroup.key, a.key));

                            if (series == null)
                            {
                                throw new AssertError(ErrorCode._Unknown);
                            }

                            var value = valueLeafGroup.item._get(aggregateFieldKey);

                            var point = this._createPoint(valueLeafGroup._dataSlices, series, categoryValue, new _DimensionValue(value, null!, null!), valueLeafGroup.item);

                            series._getParallelPoints().push(point);
                        }
                    }
                    else
                    {
                        // Without a detail field the ungrouped result is read from its first item
                        // only, and no point is added when that item covers no data slices.
                        var leafGroup = queryResult.items.Count > 0 ? queryResult.items[0] : null;
                        if (leafGroup != null && seriesList.Count > 0 && leafGroup._dataSlices._getLength() > 0)
                        {
                            var series = seriesList[0];
                            var value = leafGroup.item._get(aggregateFieldKey);
                            var point = this._createPoint(leafGroup._dataSlices, seriesList[0], categoryValue, new _DimensionValue(value, null!, null!), leafGroup.item);
                            series._getParallelPoints().push(point);
                        }
                    }
                }
            }

            // Keeps a series only if it received a point and, when the detail excludes nulls, its
            // key is not null; e.g. a group whose rows were all removed by every axis's filters
            // has no points and is dropped.
            this._seriesList = seriesList.filter(a => a._getParallelPoints().Count > 0 && (detailFieldDefinition == null || detailFieldDefinition._excludeNulls == false || !a._isNulls()));

            this._categoryValues = categoryValues;
        }

        /// <summary>
        /// Series come from the detail grouping under the base filters only, so groups may exist
        /// here that later receive no points.
        /// </summary>
        protected List<IParallelSeriesData> _createSeriesList()
        {
            var valueDefinitions = this._valueDefinitions;
            var grouping = this._detailEncodingDefinition;

            //读取数据
            var queryGroupByOptionList = new List<IQueryGroupByOption>();
            var queryFilterOptionList = new List<IQueryFilterOption>();

            if (grouping != null)
            {
                var field = grouping._dataFieldDefinition;
                queryGroupByOptionList.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(field, grouping._sortDefinition, null, null), null));
            }

            // Unlike _initialize, no per-axis null or value filters are applied, giving the widest
            // set of groups.
            queryFilterOptionList.push(this._buildQueryFilterOptions().toArray());

            var queryResult = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource)
                .filter(queryFilterOptionList)
                .groupBy(queryGroupByOptionList)
                .query();

            var seriesList = new List<IParallelSeriesData>();

            // With a detail field each group becomes one series carrying the group's key and data
            // slices.
            if (grouping != null)
            {
                var groupList = queryResult.groups;

                foreach (var group in groupList)
                {
                    var parallelSeriesData = this._createSeries(group._dataSlices, new _DetailValue(grouping, group.key));

                    seriesList.push(parallelSeriesData);
                }
            }
            else
            {
                // Without a detail field one series covers all of the model's data slices and has
                // no detail value.
                var parallelSeriesData = this._createSeries(this._dataSlices, null!);
                seriesList.push((parallelSeriesData));
            }

            return seriesList;
        }

        /// <summary>
        /// Produces one axis per value definition in the same order.
        /// </summary>
        protected List<IParallelCategoryValueModel> _createCategoryValues(IDataSource dataSource, List<IAggregateValueEncodingDefinition> valueDefinitions)
        {
            var categoryValues = new List<IParallelCategoryValueModel>();

            foreach (var encodingDefinition in valueDefinitions)
            {
                var dataFieldDefinition = encodingDefinition._fieldDefinition;

                // The index is the list's count before adding, so three definitions get indexes 0,
                // 1 and 2.
                categoryValues.push(new _ParallelCategoryValueModel(_DataValueTypeUtility._toDataValueTypeOrNull(dataFieldDefinition._getDataField()._getEncodingName()), dataFieldDefinition._label, dataFieldDefinition, categoryValues.Count ));
            }

            return categoryValues;
        }

        /// <summary>
        /// The point keeps the full aggregate map of its group and also derives extend values from
        /// that same map.
        /// </summary>
        protected IParallelPointData _createPoint(IDataSlices dataSlices, IParallelSeriesData series, IParallelCategoryValueModel categoryValue, IDimensionValue yValue, _Map<string, DataValueType> aggregateValues)
        {
            return new _ParallelPointDataModel(series, dataSlices, categoryValue, yValue, this._getExtendValues(aggregateValues), aggregateValues);
        }

        /// <summary>
        /// Each series keeps a reference to this model along with its slices and detail value.
        /// </summary>
        protected IParallelSeriesData _createSeries(IDataSlices dataSlices, IDetailValue detailValue)
        {
            return new _ParallelSeriesDataModel(this, dataSlices, detailValue);
        }
    }
}
