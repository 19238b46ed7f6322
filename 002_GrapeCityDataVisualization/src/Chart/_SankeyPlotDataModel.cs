/*
 * Reads Sankey flows from the data source into a list of flow models. _initialize builds a query
 * from the category encoding's from and to fields and from the value encoding. With an aggregate
 * it groups rows by the from/to pair and reads the aggregated value; without one it selects raw
 * rows. Each result must pass the subclass's _checkNodes and then _checkNulls before it is stored.
 * _getSankeyFlowsData returns the list that _initialize filled, which stays empty until
 * _initialize runs.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _SankeyPlotDataModel : _BasePlotDataModel<ISankeyEncodingsDefinition, ISankeyPlotDefinition>, ISankeyPlotData
    {
        /// <summary>
        /// Filled by _initialize and handed out as this same list by _getSankeyFlowsData.
        /// </summary>
        private List<ISankeyFlowData> flowsData = new List<ISankeyFlowData>();

        /// <summary>
        /// Decides for each row whether the from and to values are usable node keys; rows it
        /// rejects are dropped before the value checks.
        /// </summary>
        protected abstract bool _checkNodes(DataValueType source, DataValueType target);

        public _SankeyPlotDataModel(ISankeyPlotDefinition definition, IDataSource dataSource)
            : base(definition, dataSource)
        {

        }

        public List<ISankeyFlowData> _getSankeyFlowsData()
        {
            return this.flowsData;
        }

        public override void _initialize()
        {
            var aggregateOptions = new List<IQueryAggregateOption>();
            var filterOptions = new List<IQueryFilterOption>();
            ISankeyCategoryEncodingDefinition categoryEncoding = this._getGenericEncodingsDefinition()._getCategoryEncodingDefinition();
            IAggregateValueEncodingDefinition valueEncoding = this._getGenericEncodingsDefinition()._getValueEncodingDefinition();

            // Unless both encodings are present, no query runs and no flows are produced.
            if (valueEncoding != null && categoryEncoding != null)
            {
                Aggregate? aggregate = valueEncoding._aggregate;
                ShowNulls showNulls = this._definition._plotConfigOption.showNulls;
                ShowNulls showNaNs = this._definition._plotConfigOption.showNaNs;
                IQuery query = this._dataSource._getDataSourceDefinition()._buildQuery(this._dataSource);
                if (aggregate != null)
                {
                    var groupByOptions = new List<IQueryGroupByOption>();
                    // When the category encoding excludes nulls, the category filter is passed to
                    // the grouping definition built below.
                    var filterDefinition = (categoryEncoding._excludeNulls) ? _FilterDefinition._categoryFilter : null;
                    aggregateOptions.push(_buildQueryAggregateOption(valueEncoding._fieldDefinition, aggregate.Value));
                    aggregateOptions.push(_buildExtendQueryAggregateOptions().toArray());
                    aggregateOptions.push(_buildTooltipQueryAggregateOptions().toArray());
                    aggregateOptions.push(_buildDataLabelQueryAggregateOptions().toArray());
                    if (categoryEncoding._filterDefinition != null)
                    {
                        filterOptions.push(new _QueryFilterOption(categoryEncoding._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                    filterOptions.push(_buildQueryFilterOptions().toArray());
                    // Grouping by both fields at once makes one group per distinct from/to pair,
                    // so two rows A→B with values 3 and 4 become one flow whose value is their
                    // aggregate, such as 7 when summing.
                    groupByOptions.push(new _QueryGroupByOption(new _MultiDataFieldQueryGroupingDefinition(new List<IDataFieldDefinition>() { categoryEncoding._fromFieldDefinition, categoryEncoding._toFieldDefinition }, categoryEncoding._sortDefinition, filterDefinition), null));
                    var queryResult = query.filter(filterOptions).groupBy(groupByOptions).aggregate(aggregateOptions).query();
                    var groupings = queryResult.groups;
                    // The aggregated value is read under a key built from the field and the
                    // aggregate, not under the plain field name used in the raw-row branch.
                    var key = _QueryUtility._buildAggregateFieldKey(valueEncoding._fieldDefinition._getDataField(), aggregate.Value);
                    foreach (var grouping in groupings)
                    {
                        var dataSlice = grouping._dataSlices;
                        var fromValue = grouping.item._get(categoryEncoding._fromFieldDefinition._getDataField()._getName());
                        var toValue = grouping.item._get(categoryEncoding._toFieldDefinition._getDataField()._getName());
                        var valueValue = grouping.item._get(key);
                        var value = this._convertDataValueType(valueValue);
                        if (this._checkNodes(fromValue, toValue))
                        {
                            if (this._checkNulls(value, showNulls, showNaNs))
                            {
                                // Both the raw value and its numeric conversion are kept, along
                                // with the extend values and the grouped item.
                                this.flowsData.push(new _SankeyFlowDataModel(dataSlice, fromValue, toValue, valueValue, value, this._getExtendValues(grouping.item), grouping.item));
                            }
                        }
                    }
                }
                else
                {
                    // Without an aggregate each selected row becomes its own flow, so repeated
                    // from/to pairs stay separate flows.
                    var selectOptions = new List<IQuerySelectOption>();
                    aggregateOptions.push(_buildExtendQueryAggregateOptions().toArray());
                    aggregateOptions.push(_buildTooltipQueryAggregateOptions().toArray());
                    aggregateOptions.push(_buildDataLabelQueryAggregateOptions().toArray());
                    selectOptions.push(_buildQuerySelectOption(categoryEncoding._fromFieldDefinition));
                    selectOptions.push(_buildQuerySelectOption(categoryEncoding._toFieldDefinition));
                    selectOptions.push(_buildQuerySelectOption(valueEncoding._fieldDefinition));
                    if (categoryEncoding._filterDefinition != null)
                    {
                        filterOptions.push(new _QueryFilterOption(categoryEncoding._filterDefinition, new List<IDataFieldDefinition>()));
                    }
                    filterOptions.push(_buildQueryFilterOptions().toArray());
                    var items = query.filter(filterOptions).select(selectOptions).aggregate(aggregateOptions).query().items;
                    foreach (var item in items)
                    {
                        var fromValue = item.item._get(categoryEncoding._fromFieldDefinition._getDataField()._getName());
                        var toValue = item.item._get(categoryEncoding._toFieldDefinition._getDataField()._getName());
                        var valueValue = item.item._get(valueEncoding._fieldDefinition._getDataField()._getName());
                        var value = this._convertDataValueType(valueValue);
                        if (this._checkNodes(fromValue, toValue))
                        {
                            if (this._checkNulls(value, showNulls, showNaNs))
                            {
                                this.flowsData.push(new _SankeyFlowDataModel(item._dataSlices, fromValue, toValue, valueValue, value, this._getExtendValues(item.item), item.item));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a cell to a number. Null stays null, numbers pass through, and dates become their
        /// valueOf result. Any other value, such as one that is neither number nor date, becomes
        /// NaN, so _checkNulls handles it by the showNaNs setting.
        /// </summary>
        private double? _convertDataValueType(DataValueType value)
        {
            if (value == null)
                return null;

            double? resultValue = null;

            if (_DataValueTypeUtility._isNumber(value))
            {
                resultValue = _DataValueTypeUtility._toNumber(value);
            }
            else if (_DataValueTypeUtility._isDate(value))
            {
                resultValue = _DataValueTypeUtility._toDate(value).valueOf();
            }
            else
            {
                resultValue = Functions.NaN;
            }
            return resultValue;
        }
        
        /// <summary>
        /// Decides whether a flow is kept. A null value is kept when showNulls is Gaps, and a NaN
        /// value is dropped unless showNaNs is Gaps, because NaN &gt;= 0 is false. Any other value
        /// must be at least zero, so 0 and 5 are kept and -3 is dropped.
        /// </summary>
        private bool _checkNulls(double? value, ShowNulls showNull, ShowNulls showNaN)
        {
            // Null 数据显示选项 - 忽略
            if ((value == null) && (showNull == ShowNulls.Gaps))
                return true;

            // NaN 数据显示选项 - 忽略
            if ((Functions.isNaN(value)) && (showNaN == ShowNulls.Gaps))
                return true;

            if (value != null)
            {
                if (((double)value >= 0))
                {
                    return true;
                }
            }
            return false;

        }
    }
}
