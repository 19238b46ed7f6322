/*
 * Builds the series and points of a parallel plot over categories from the data source.
 * _createCategoryValues first lists the distinct category values. A second query then aggregates
 * the value field per category, grouped under a detail field first when one is defined. Each
 * resulting group becomes a point on a series: one series per detail value, built by
 * _createSeriesList, or a single series when there is no detail field. _initialize fills the
 * inherited _categoryValues and _seriesList fields, so it must run before either is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The category and value encodings are passed in separately from the plot definition, and the
    /// same value encoding is used both for the aggregate query and for the category value models.
    /// </summary>
    public class _ParallelCategoryPlotDataModel<TDefinition> : _BaseParallelPlotDataModel where TDefinition : class, IParallelPlotDefinition
    {
        readonly ISingleFieldCategoryEncodingDefinition _categoryEncodingDefinition;
        protected readonly IAggregateValueEncodingDefinition _valueDefinition;

        public _ParallelCategoryPlotDataModel(TDefinition definition, IDataSource dataSource, IAggregateValueEncodingDefinition valueDefinition, ISingleFieldCategoryEncodingDefinition categoryEncodingDefinition) :
            base(definition, dataSource)
        {
            this._valueDefinition = valueDefinition;
            this._categoryEncodingDefinition = categoryEncodingDefinition;
        }

        public override void _initialize()
        {
            var dataSource = this._dataSource;

            var categoryDefinition = this._categoryEncodingDefinition;

            // Category values must exist before the main query is walked, because each group key
            // is matched against them, and their indexes later decide the order of the points.
            this._categoryValues = this._createCategoryValues(dataSource, this._valueDefinition);

            var orderBy = new List<Options.IQueryOrderByOption>();
            if (categoryDefinition._dataSliceSortDefinition != null)
            {
                orderBy.push(_buildQueryOrderByOption(categoryDefinition._dataSliceSortDefinition, categoryDefinition._dataFieldDefinition));
            }
            var groupBy = new List<Options.IQueryGroupByOption>();
            // When the category encoding excludes nulls, the shared category filter is attached to
            // the category grouping itself; otherwise that grouping has no filter.
            _FilterDefinition categoryFilter = categoryDefinition._excludeNulls ? _FilterDefinition._categoryFilter : null;

            var detailDefinition = this._getGenericEncodingsDefinition()._getSingleFieldDetailDefinition();
            if (detailDefinition != null)
            {
                // The detail grouping is pushed before the category grouping, so groups nest as
                // detail then category. The traversal below relies on this by treating groups with
                // no parent as detail groups.
                groupBy.push(new Options._QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailDefinition._dataFieldDefinition, detailDefinition._sortDefinition, null, null), null));
            }

            groupBy.push(new Options._QueryGroupByOption(new _DataFieldQueryGroupingDefinition(categoryDefinition._dataFieldDefinition, categoryDefinition._sortDefinition, categoryFilter, null), null));

            List<Options.IQueryFilterOption> filters = new List<Options.IQueryFilterOption>();
            if (this._valueDefinition._excludeNulls)
            {
                var field = this._valueDefinition._fieldDefinition;
                filters.push(new Options._QueryFilterOption(_FilterDefinition._valueFilter, new List<IDataFieldDefinition>() { field }));
            }

            if (this._valueDefinition._filterDefinition != null)
            {
                filters.push(new Options._QueryFilterOption(this._valueDefinition._filterDefinition, new List<IDataFieldDefinition>()));
            }

            if (categoryDefinition._filterDefinition != null)
            {
                filters.push(new Options._QueryFilterOption(categoryDefinition._filterDefinition, new List<IDataFieldDefinition>()));
            }

            var aggregate = new List<Options.IQueryAggregateOption>();
            var field2 = this._valueDefinition._fieldDefinition;
            // A missing aggregate setting falls back to Aggregate.none rather than failing.
            var aggregateType = this._valueDefinition._aggregate._toNonNullEnum(Options.Aggregate.none);

            aggregate.push(this._buildQueryAggregateOption(field2, aggregateType));

            aggregate.push(this._buildLegendQueryAggregateOptions().toArray());

            // This key is how each group's aggregated value is read back later. It is built from
            // the same field and aggregate type as the aggregate option above, so the two must
            // stay in step.
            var aggregateFieldKey = _QueryUtility._buildAggregateFieldKey(field2._getDataField(), aggregateType);

            filters.push(this._buildQueryFilterOptions().toArray());

            aggregate.push(this._buildDataLabelQueryAggregateOptions().toArray());

            aggregate.push(this._buildTooltipQueryAggregateOptions().toArray());

            aggregate.push(this._buildExtendQueryAggregateOptions().toArray());

            // The query applies all filters, the data slice sort, the nested groupings and every
            // aggregate collected above, and only its groups are used.
            var groups = dataSource._getDataSourceDefinition()._buildQuery(dataSource).
                filter(filters)
                .orderBy(orderBy)
                .groupBy(groupBy)
                .aggregate(aggregate)
                .query().groups;

            var seriesList = new List<IParallelSeriesData>();
            if (detailDefinition != null)
            {
                foreach (var series in this._createSeriesList(dataSource, detailDefinition))
                {
                    seriesList.push(series);
                }
                // Top-level groups (parent null) are matched by detail key to the series built
                // from the separate detail query, and yield null when no series matches. Nested
                // category groups add a point to their parent series.
                _TreeNodeUtility._traverseGrouping<IParallelSeriesData, IQueryGrouping>(groups, null, 0, (parent, child, i) =>
                {
                    if (parent == null)
                    {
                        foreach (var s in seriesList)
                        {
                            // The first series whose detail key equals the group key under the
                            // shared data value comparer is used.
                            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(s._getDetailValue()._key(), child.key))
                            {
                                return s;
                            }
                        }
                        return null;
                    }
                    else
                    {
                        // A category group whose key is not among _categoryValues produces no
                        // point and is skipped silently.
                        foreach (var categoryValue in this._categoryValues)
                        {
                            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(categoryValue._getValue(), child.key))
                            {
                                // The aggregate for the value field becomes the point's dimension
                                // value, and the whole aggregate map of the group is also handed
                                // to the point.
                                var value = child.item._get(aggregateFieldKey);
                                {
                                    var point = this._createPoint(child._dataSlices, parent, categoryValue, new _DimensionValue(value, null, null), child.item);
                                    parent._getParallelPoints().push(point);

                                    return null;
                                }
                            }
                        }

                        return null;
                    }
                });
            }
            else
            {
                // Without a detail field there is exactly one series. It covers the model's own
                // data slices and has no detail value.
                var series = this._createSeries(this._dataSlices, null);
                seriesList.push(series);

                _TreeNodeUtility._traverseDFS<IQueryGrouping>(groups, (grouping, i) =>
                {
                    foreach (var categoryValue in this._categoryValues)
                    {
                        if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(categoryValue._getValue(), grouping.key))
                        {
                            var numberAggregateValue = grouping.item._get(aggregateFieldKey);
                            {
                                var point = this._createPoint(grouping._dataSlices, series, categoryValue, new _DimensionValue(numberAggregateValue, null, null), grouping.item);
                                series._getParallelPoints().push(point);
                                // Returning after the first matching category value means each
                                // group adds at most one point.
                                return;
                            }
                        }
                    }

                }, 0);
            }

            foreach (var series in seriesList)
            {
                // Points are sorted by category index. For example, points whose categories have
                // indexes 2, 0 and 1 end up in the order 0, 1, 2, which follows the order from
                // _createCategoryValues rather than the order of the query groups.
                series._getParallelPoints().sort((a, b) => a._getCategoryValue()._getIndex() - b._getCategoryValue()._getIndex());
            }

            // Series with no points are dropped. When a detail field excludes nulls, series whose
            // _isNulls is true are dropped here too, because _createSeriesList does not filter
            // them out.
            this._seriesList = seriesList.filter(a => a._getParallelPoints().Count > 0 && (detailDefinition == null || !(detailDefinition._excludeNulls && a._isNulls())));
        }

        /// <summary>
        /// Runs its own query grouped only by category, with the category filter, null exclusion
        /// and sort, plus the shared filter options. Value filters are not applied, so a category
        /// can appear with no points. Indexes follow traversal order: the first group gets 0, the
        /// next 1, and so on.
        /// </summary>
        protected List<IParallelCategoryValueModel> _createCategoryValues(IDataSource dataSource, IAggregateValueEncodingDefinition valueDefinition)
        {
            var categoryDefinition = this._categoryEncodingDefinition;

            var query = dataSource._getDataSourceDefinition()._buildQuery(dataSource);

            var orderBy = new List<Options.IQueryOrderByOption>();
            if (categoryDefinition._dataSliceSortDefinition != null)
            {
                orderBy.push(_buildQueryOrderByOption(categoryDefinition._dataSliceSortDefinition, categoryDefinition._dataFieldDefinition));
            }

            var useDataField = categoryDefinition._dataFieldDefinition;

            var groupBy = new List<Options.IQueryGroupByOption>();
            _FilterDefinition categoryFilter = categoryDefinition._excludeNulls ? _FilterDefinition._categoryFilter : null;

            groupBy.push(new Options._QueryGroupByOption(new _DataFieldQueryGroupingDefinition(useDataField, categoryDefinition._sortDefinition, categoryFilter, null), null));

            var filters = new List<Options.IQueryFilterOption>();
            if (categoryDefinition._filterDefinition != null)
            {
                filters.push(new Options._QueryFilterOption(categoryDefinition._filterDefinition, new List<IDataFieldDefinition>()));
            }

            filters.push(this._buildQueryFilterOptions().toArray());

            var groups = query.filter(filters).orderBy(orderBy).groupBy(groupBy).query().groups;

            var categoryValues = new List<IParallelCategoryValueModel>();
            // Labels use the built-in string formatters with the category field's format when a
            // formatter is available. Otherwise they fall back to the key's text, or null for a
            // null key.
            var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders().
                _stringFormating(null, this._pluginCollection);
            _TreeNodeUtility._traverseDFS<IQueryGrouping>(groups, (grouping, i) =>
            {
                var key = grouping.key;
                var label = stringFormatting != null
                    ? stringFormatting.format(useDataField._format, key, null)
                    : (key != null) ? key.toString() : null;
                categoryValues.push(new _ParallelCategoryValueModel(key, label, valueDefinition._fieldDefinition, categoryValues.Count));
            }, 0);

            return categoryValues;
        }

        /// <summary>
        /// Creates one series per detail group, in the detail sort order. Only the shared filter
        /// options are applied, so null detail values still produce a series at this stage.
        /// </summary>
        protected List<IParallelSeriesData> _createSeriesList(IDataSource dataSource, ISingleFieldDetailEncodingDefinition detailDefinition)
        {
            var groupBy = new List<Options.IQueryGroupByOption>();

            groupBy.push(new Options._QueryGroupByOption(new _DataFieldQueryGroupingDefinition(detailDefinition._dataFieldDefinition, detailDefinition._sortDefinition, null, null), null));

            var filters = new List<Options.IQueryFilterOption>();
            filters.push(this._buildQueryFilterOptions().toArray());

            var groups = dataSource._getDataSourceDefinition()._buildQuery(dataSource).filter(filters).groupBy(groupBy).query().groups;

            var seriesList = new List<IParallelSeriesData>();
            _TreeNodeUtility._traverseDFS<IQueryGrouping>(groups, (grouping, i) =>
            {
                var series = this._createSeries(grouping._dataSlices, new _DetailValue(detailDefinition, grouping.key));
                seriesList.push(series);
            }, 0);

            return seriesList;
        }

        /// <summary>
        /// The point's extend values are derived from the same aggregate map that is stored on the
        /// point.
        /// </summary>
        protected IParallelPointData _createPoint(IDataSlices dataSlices, IParallelSeriesData series, IParallelCategoryValueModel categoryValue, IDimensionValue yValue, _Map<string, Options.DataValueType> aggregateValues)
        {
            return new _ParallelPointDataModel(series, dataSlices, categoryValue, yValue, this._getExtendValues(aggregateValues), aggregateValues);
        }

        /// <summary>
        /// Each series keeps a reference to this model along with its data slices and detail value.
        /// </summary>
        protected IParallelSeriesData _createSeries(IDataSlices dataSlices, IDetailValue detailValue)
        {
            return new _ParallelSeriesDataModel(this, dataSlices, detailValue);
        }
    }
}
