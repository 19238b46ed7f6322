/*
 * Builds the series and points for a parallel category plot by running grouped, aggregated queries
 * against the data source. `_initialize` first collects the ordered category values in their own
 * query. It then runs a main query grouped by the optional detail field and the category field,
 * reading one aggregated value per group. Each group is matched to its category by key and becomes
 * a point on its series. Points are then put into category order, and series left empty or null
 * are dropped before being stored in `_seriesList`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Each point's value is the aggregate of `_valueDefinition`'s field for one category, within
    /// one detail series when a detail encoding exists.
    /// </summary>
    public class _ParallelCategoryPlotDataModel<TDefinition> : _BaseParallelPlotDataModel where TDefinition : class, IParallelPlotDefinition
    {
        protected readonly IAggregateValueEncodingDefinition _valueDefinition;
        private readonly ISingleFieldCategoryEncodingDefinition _categoryEncodingDefinition;

        public _ParallelCategoryPlotDataModel(TDefinition definition, IDataSource dataSource, IAggregateValueEncodingDefinition valueDefinition, ISingleFieldCategoryEncodingDefinition categoryEncodingDefinition) : base(definition, dataSource)
        {
            _valueDefinition = valueDefinition;
            _categoryEncodingDefinition = categoryEncodingDefinition;
        }

        /// <summary>
        /// Fills `_categoryValues` and `_seriesList`, and must run before the two lists are read.
        /// Points are attached only to category values that `_createCategoryValues` has already
        /// produced, so that call comes first.
        /// </summary>
        public override void _initialize()
        {
            IDataSource dataSource = _dataSource;

            this._categoryValues = this._createCategoryValues(dataSource, this._valueDefinition);
            var orderByOptions = new List<IQueryOrderByOption>();
            if (this._categoryEncodingDefinition._dataSliceSortDefinition != null)
            {
                // Sorting uses the category field's data-slice sort; without that definition the
                // query gets no order-by at all.
                orderByOptions.push(this._buildQueryOrderByOption(this._categoryEncodingDefinition._dataSliceSortDefinition, this._categoryEncodingDefinition._dataFieldDefinition));
            }

            var groupByOptions = new List<IQueryGroupByOption>();
            // A null filter means groups with null category keys are kept.
            _FilterDefinition excludeNullFilter = this._categoryEncodingDefinition._excludeNulls ? _FilterDefinition._categoryFilter : null;

            var detailDefinition = _getGenericEncodingsDefinition()._getSingleFieldDetailDefinition();
            // The detail grouping is pushed before the category grouping, so the result nests
            // category groups under each detail group, which the two-level traversal below depends
            // on.
            if (detailDefinition != null)
            {
                groupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailDefinition._dataFieldDefinition,
                    detailDefinition._sortDefinition)));
            }

            groupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(this._categoryEncodingDefinition._dataFieldDefinition,
                this._categoryEncodingDefinition._sortDefinition, excludeNullFilter)));

            var filterOptions = new List<IQueryFilterOption>();
            // Drops rows whose value field is null before aggregation.
            if (this._valueDefinition._excludeNulls)
            {
                var f = this._valueDefinition._fieldDefinition;
                filterOptions.push(new _QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>()
                {
                    f
                }));
            }

            if (this._valueDefinition._filterDefinition != null)
            {
                filterOptions.push(new _QueryFilterOption(this._valueDefinition._filterDefinition, new List<IDataFieldDefinition>()));
            }

            if (this._categoryEncodingDefinition._filterDefinition != null)
            {
                filterOptions.push(new _QueryFilterOption(this._categoryEncodingDefinition._filterDefinition, new List<IDataFieldDefinition>()));
            }

            // Shared filters from the base model are appended after the value and category
            // filters.
            filterOptions.push(this._buildQueryFilterOptions().toArray());

            var aggregateOptions = new List<IQueryAggregateOption>();
            var aggregateValueField = this._valueDefinition._fieldDefinition;
            // The aggregate defaults to Sum when none is set. The key built here from the field
            // and aggregate is what each group's item is read with below, so it must use the same
            // aggregate as the option pushed next.
            var aggregateValueFieldKey = _QueryUtility._buildAggregateFieldKey(aggregateValueField._getDataField(), _EnumExtension._toNonNullEnum(this._valueDefinition._aggregate, Aggregate.Sum));
            aggregateOptions.push(this._buildQueryAggregateOption(aggregateValueField, _EnumExtension._toNonNullEnum(this._valueDefinition._aggregate, Aggregate.Sum)));
            // Tooltip, extend, data-label and legend aggregates ride on the same query so each
            // group's item carries their values to the point.
            aggregateOptions.push(this._buildTooltipQueryAggregateOptions().toArray());
            aggregateOptions.push(this._buildExtendQueryAggregateOptions().toArray());
            aggregateOptions.push(this._buildDataLabelQueryAggregateOptions().toArray());
            aggregateOptions.push(this._buildLegendQueryAggregateOptions().toArray());

            var groups = dataSource._getDataSourceDefinition()._buildQuery(dataSource)
                .filter(filterOptions)
                .orderBy(orderByOptions)
                .groupBy(groupByOptions)
                .aggregate(aggregateOptions)
                .query()
                .groups;

            var seriesList = new List<IParallelSeriesData>();

            if (detailDefinition != null)
            {
                foreach (var detailSeries in this._createSeriesList(dataSource, detailDefinition))
                {
                    seriesList.push(detailSeries);
                }

                // When a is null the grouping is handled as a detail group, and the series whose
                // detail key equals the group key is returned, or null if none matches. Otherwise
                // a is taken as that series, and the category group becomes a point on it.
                _TreeNodeUtility._traverseGrouping<IParallelSeriesData, IQueryGrouping>(groups, null, 0, (a, b, c) =>
                {
                    if (a == null)
                    {
                        foreach (var s in seriesList)
                        {
                            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(s._getDetailValue()._key(), b.key))
                            {
                                return s;
                            }
                        }
                        return null;
                    }

                    // Only the first category value with an equal key gets the point; a group
                    // whose key matches no category value adds nothing.
                    foreach (var categoryValue in this._categoryValues)
                    {
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(categoryValue._getValue(), b.key))
                        {
                            var yCellValue = b.item._get(aggregateValueFieldKey);
                            var point = this._createPoint(b._dataSlices, a, categoryValue, new _DimensionValue(yCellValue, null, null), b.item);
                            a._getParallelPoints().push(point);
                            return null;
                        }
                    }

                    return null;
                });
            }
            else
            {
                // Without a detail field a single series is built from the model's own data
                // slices, and every category group feeds it.
                var series = this._createSeries(this._dataSlices, null);
                seriesList.push(series);

                _TreeNodeUtility._traverseDFS(groups, (a, b) =>
                {
                    foreach (var categoryValue in this._categoryValues)
                    {
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(categoryValue._getValue(), a.key))
                        {
                            var yCellValue = a.item._get(aggregateValueFieldKey);
                            var point = this._createPoint(a._dataSlices, series, categoryValue, new _DimensionValue(yCellValue, null, null), a.item);
                            series._getParallelPoints()
                                .push(point);
                            return;
                        }
                    }
                }, 0);
            }

            foreach (var series in seriesList)
            {
                var points = series._getParallelPoints();
                // Points are ordered by the category index given in `_createCategoryValues`. For
                // example, points with indexes 2, 0, 1 end up as 0, 1, 2, whatever order the
                // groups were visited in.
                points.sort((a, b) =>
                {
                    return a._getCategoryValue()._getIndex() - b._getCategoryValue()._getIndex();
                });
            }

            // A series is kept only if it has at least one point. When the detail encoding
            // excludes nulls, a series for which `_isNulls()` is true is also removed.
            this._seriesList = seriesList.filter(s => s._getParallelPoints().Count > 0
                && (detailDefinition == null || !detailDefinition._excludeNulls || !s._isNulls()));
        }

        /// <summary>
        /// Runs a separate query grouped only by the category field, with the category filter and
        /// shared filters but not the value filters. A category can therefore exist even when none
        /// of its rows survive the value null filter.
        /// </summary>
        protected List<IParallelCategoryValueModel> _createCategoryValues(IDataSource dataSource, IAggregateValueEncodingDefinition valueDefinition)
        {
            var categoryDefinition = this._categoryEncodingDefinition;

            var f = categoryDefinition._dataFieldDefinition;
            _FilterDefinition excludeNullFilter = categoryDefinition._excludeNulls ? _FilterDefinition._categoryFilter : null;

            var query = dataSource._getDataSourceDefinition()._buildQuery(dataSource);
            var orderByOptions = new List<IQueryOrderByOption>();

            if (categoryDefinition._dataSliceSortDefinition != null)
            {
                orderByOptions.push(this._buildQueryOrderByOption(categoryDefinition._dataSliceSortDefinition, f));
            }

            var groupByOptions = new List<IQueryGroupByOption>();
            groupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(f, categoryDefinition._sortDefinition, excludeNullFilter)));

            var filterOptions = new List<IQueryFilterOption>();
            if (categoryDefinition._filterDefinition != null)
            {
                filterOptions.push(new _QueryFilterOption(categoryDefinition._filterDefinition, new List<IDataFieldDefinition>()));
            }

            filterOptions.push(this._buildQueryFilterOptions().toArray());

            var groups = query
                .filter(filterOptions)
                .orderBy(orderByOptions)
                .groupBy(groupByOptions)
                .query()
                .groups;

            var categoryValues = new List<IParallelCategoryValueModel>();

            // Built-in string formatting is resolved against `_pluginCollection`; when none is
            // returned, labels fall back to the raw value.
            IStringFormatting stringFormatingBuilder = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._pluginCollection);

            _TreeNodeUtility._traverseDFS(groups, (grouping, index) =>
            {
                var value = grouping.key;
                // The label is the value formatted with the field's format, else the value's
                // `toString()`, and null when the value is null and no formatter exists.
                var label = stringFormatingBuilder != null ? stringFormatingBuilder.format(f._format, value, null) : value != null ? value.toString() : null;
                // The index is the list's size before insertion, so categories are numbered 0, 1,
                // 2… in traversal order; the point sort relies on these indexes.
                categoryValues.push(new _ParallelCategoryValueModel(value, label, valueDefinition._fieldDefinition, categoryValues.Count));
            }, 0);

            return categoryValues;
        }

        /// <summary>
        /// Creates one empty series per detail-field group, keyed by a detail value built from the
        /// group key. Only the shared filters apply here, so a series may receive no points;
        /// `_initialize` later drops such series.
        /// </summary>
        protected List<IParallelSeriesData> _createSeriesList(IDataSource dataSource, ISingleFieldDetailEncodingDefinition detailDefinition)
        {
            var groupByOptions = new List<IQueryGroupByOption>();
            groupByOptions.push(new _QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailDefinition._dataFieldDefinition, detailDefinition._sortDefinition)));

            var filterOptions = new List<IQueryFilterOption>();
            filterOptions.push(this._buildQueryFilterOptions().toArray());

            var groups = dataSource._getDataSourceDefinition()._buildQuery(dataSource)
                .filter(filterOptions)
                .groupBy(groupByOptions)
                .query()
                .groups;

            var series = new List<IParallelSeriesData>();

            _TreeNodeUtility._traverseDFS(groups, (grouping, index) =>
            {
                var serie = this._createSeries(grouping._dataSlices, new _DetailValue(detailDefinition, grouping.key));
                series.push(serie);
            }, 0);

            return series;
        }

        /// <summary>
        /// The aggregate values map is kept on the point and also passed through `_getExtendValues`
        /// to derive its extend values.
        /// </summary>
        protected IParallelPointData _createPoint(IDataSlices dataSlices, IParallelSeriesData series, IParallelCategoryValueModel categoryValue, IDimensionValue yValue, _Map<string, DataValueType> aggregateValues)
        {
            return new _ParallelPointDataModel(series, dataSlices, categoryValue, yValue, this._getExtendValues(aggregateValues), aggregateValues);
        }

        /// <summary>
        /// Every series shares `_valueDefinition`; a null detail value marks the single series used
        /// when no detail field exists.
        /// </summary>
        protected IParallelSeriesData _createSeries(IDataSlices dataSlices, IDetailValue detailValue)
        {
            return new _ParallelSeriesDataModel(this, dataSlices, detailValue, _valueDefinition);
        }
    }
}
