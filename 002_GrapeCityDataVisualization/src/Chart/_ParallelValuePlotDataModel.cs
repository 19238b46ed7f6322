/*
 * Builds parallel plot data when each axis is a separate data field. It queries the data source
 * and turns each result item into a series, giving that series one point per axis that holds the
 * item's value in that axis field. _initialize, called by the builder after construction, does all
 * the work. It fills _categoryValues first, because both the select list and the per-item point
 * loop iterate over them in the same axis order. An optional single-field detail encoding adds a
 * field that identifies each series and can sort the items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelValuePlotDataModel : _BaseParallelPlotDataModel
    {
        protected readonly IParallelValueEncodingDefinition _valueDefinition;

        public _ParallelValuePlotDataModel(IParallelPlotDefinition definition, IDataSource dataSource, IParallelValueEncodingDefinition valueDefinition)
            : base(definition, dataSource)
        {
            _valueDefinition = valueDefinition;
        }

        #region -- Override --
        public override void _initialize()
        {
            var dataSource = this._dataSource;

            var dataSourceDefinition = dataSource._getDataSourceDefinition();
            var query = dataSourceDefinition._buildQuery(dataSource);

            var select = new List<IQuerySelectOption>();
            // Axes are created fresh on each initialization, in field order, and reused below to
            // read each item's values.
            _categoryValues = _createCategoryValues(dataSource, _valueDefinition);
            foreach (var categoryValue in _categoryValues)
            {
                //x
                select.push(_buildQuerySelectOption(categoryValue._getValueDataFieldDefinition()));
            }

            //orderBy
            var orderBy = new List<IQueryOrderByOption>();

            //removeduplicate
            var detailSingleFieldEncodingDefinition = this._getGenericEncodingsDefinition()._getSingleFieldDetailDefinition();
            // The detail field is selected too, so each item can carry its own detail value.
            // Sorting by it is requested only when a sort definition exists.
            if (detailSingleFieldEncodingDefinition != null)
            {
                select.push(_buildQuerySelectOption(detailSingleFieldEncodingDefinition._dataFieldDefinition));
                if (detailSingleFieldEncodingDefinition._sortDefinition != null)
                {
                    orderBy.push(_buildQueryOrderByOption(detailSingleFieldEncodingDefinition._sortDefinition, detailSingleFieldEncodingDefinition._dataFieldDefinition));
                }
            }

            //filter
            var filter = new List<IQueryFilterOption>();

            // With _excludeNulls set, a value filter covering all the axis fields is added.
            if (_valueDefinition._excludeNulls)
            {
                var dataFieldDefinitions = _valueDefinition._getFieldDefinitions().asArray<IDataFieldDefinition>();
                filter.push(new _QueryFilterOption(_FilterDefinition._valueFilter, dataFieldDefinitions));
            }
            if (_valueDefinition._filterDefinition != null)
            {
                filter.push(new _QueryFilterOption(_valueDefinition._filterDefinition, new List<IDataFieldDefinition>()));
            }

            var aggregate = new List<IQueryAggregateOption>();
            aggregate.push(_buildExtendQueryAggregateOptions().toArray());
            aggregate.push(_buildDataLabelQueryAggregateOptions().toArray());
            aggregate.push(_buildLegendQueryAggregateOptions().toArray());
            // Plot-level filters join the filter list here. The aggregates are added in the order
            // extend, data label, legend, tooltip.
            filter.push(_buildQueryFilterOptions().toArray());
            aggregate.push(_buildTooltipQueryAggregateOptions().toArray());
            var itemList = query.filter(filter).orderBy(orderBy).select(select).aggregate(aggregate).query().items;

            //series
            var seriesList = new List<IParallelSeriesData>();

            foreach (var item in itemList)
            {
                // Items with no data slices produce no series.
                if (item._dataSlices._getLength() <= 0)
                {
                    continue;
                }

                var detailValue = (IDetailValue)null;
                if (detailSingleFieldEncodingDefinition != null)
                {
                    // Values are read from the item by the data field's name, which is the same
                    // field added to the select list above.
                    var raw = item.item._get(detailSingleFieldEncodingDefinition._dataFieldDefinition._getDataField()._getName());

                    detailValue = new _DetailValue(detailSingleFieldEncodingDefinition, raw);
                }

                var series = _createSeries(item._dataSlices, detailValue);

                var points = new List<IParallelPointData>();

                foreach (var categoryValue in _categoryValues)
                {
                    var raw = item.item._get(categoryValue._getValueDataFieldDefinition()._getDataField()._getName());
                    var point = _createPoint(item._dataSlices, series, categoryValue, new _DimensionValue(raw, null, null), item.item);
                    if (point == null)
                    {
                        continue;
                    }
                    points.push(point);
                }

                // A series is kept only if it got at least one point.
                if (points.Count > 0)
                {
                    series._getParallelPoints().push(points.toArray());
                    if (detailSingleFieldEncodingDefinition != null)
                    {
                        // When the detail encoding excludes nulls, a series whose points all have
                        // null values is dropped here. Its points were already attached, but the
                        // series never reaches seriesList.
                        if (detailSingleFieldEncodingDefinition._excludeNulls && series._isNulls())
                        {
                            continue;
                        }
                    }

                    seriesList.push(series);
                }
            }

            // Replaces any previous list, so calling _initialize again does not accumulate series.
            _seriesList = seriesList;
        }
        protected List<IParallelCategoryValueModel> _createCategoryValues(IDataSource dataSource, IParallelValueEncodingDefinition valueDefinition)
        {
            var values = new List<IParallelCategoryValueModel>();
            foreach (var dataFieldDefinition in valueDefinition._getFieldDefinitions())
            {
                // Each axis takes its value from the field's encoding name, its label from the
                // field definition, and its index from the count so far, so three fields get
                // indexes 0, 1 and 2.
                values.push(new _ParallelCategoryValueModel(_DataValueTypeUtility._toDataValueTypeOrNull(dataFieldDefinition._getDataField()._getEncodingName()),
                                                                    dataFieldDefinition._label,
                                                                    dataFieldDefinition,
                                                                   values.Count
                                                                    ));
            }

            return values;
        }
        protected IParallelPointData _createPoint(IDataSlices dataSlices, IParallelSeriesData series, IParallelCategoryValueModel categoryValue, IDimensionValue yValue, _Map<string, DataValueType> aggregateValues)
        {
            // Extended values are derived from the item's value map through _getExtendValues, and
            // the same map is passed on as the point's aggregate values.
            return new _ParallelPointDataModel(series, dataSlices, categoryValue, yValue, _getExtendValues(aggregateValues), aggregateValues);
        }

        protected IParallelSeriesData _createSeries(IDataSlices dataSlices, IDetailValue detailValue)
        {
            return new _ParallelSeriesDataModel(this, dataSlices, detailValue, _valueDefinition);
        }
        #endregion
    }
}
