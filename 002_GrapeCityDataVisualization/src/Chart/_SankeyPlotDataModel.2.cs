/*
 * Turns the data source into a list of Sankey flows, one per accepted source–target record.
 * _initialize builds a query from the category and value encodings, with two paths: with an
 * aggregate it groups by the from/to field pair and aggregates the value field, and without one it
 * selects raw rows. Both paths add the extend, data-label and tooltip aggregates and the filters,
 * then pass each result through the subclass's _checkNodes and through _checkNulls before storing
 * it. _getSankeyFlowsData returns an empty list until _initialize has run.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _SankeyPlotDataModel : _PlotDataModel<ISankeyPlotDefinition>, ISankeyPlotData
  {
    /// <summary>
    /// Created empty in the constructor, filled only by _initialize, and never cleared here, so a
    /// second _initialize call appends the flows again.
    /// </summary>
    private List<ISankeyFlowData> _sankeyFlowsData;
    /// <summary>
    /// Subclass rule for whether a flow's source and target values are usable; returning false
    /// drops the flow before its weight is checked.
    /// </summary>
    protected abstract bool _checkNodes(DataValueType source, DataValueType target);
    public _SankeyPlotDataModel(ISankeyPlotDefinition definition, IDataSource dataSource, PluginCollection pluginCollection) : base(definition, dataSource, pluginCollection){
      this._sankeyFlowsData = new List<ISankeyFlowData>();
    }
    /// <summary>
    /// Returns the stored list itself, so callers see and share any later additions.
    /// </summary>
    public List<ISankeyFlowData> _getSankeyFlowsData(){
      return this._sankeyFlowsData;
    }
    /// <summary>
    /// If either the value or the category encoding is missing, nothing is queried and the flow
    /// list stays empty.
    /// </summary>
    public override void _initialize(){
      IAggregateValueEncodingDefinition valueEncoding = this._definition._getGenericEncodingsDefinition()._getValueEncodingDefinition();
      ISankeyCategoryEncodingDefinition categoryEncoding = this._definition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition();
      if (valueEncoding != null && categoryEncoding != null){
        Aggregate? aggregate = valueEncoding._aggregate;
        // These hold the show-nulls and show-NaNs options; _checkNulls reacts only when they equal
        // ShowNulls.zero.
        ShowNulls hideNulls = this._definition._plotConfigOption.showNulls;
        ShowNulls hideNaNs = this._definition._plotConfigOption.showNaNs;
        IQuery query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(this._dataSource, null, this._pluginCollection);
        if (aggregate.HasValue){
          List<QueryFilterOption> queryFilters;
          List<QueryAggregateOption> queryAggregates;
          List<QueryGroupByOption> queryGroupBys = new List<QueryGroupByOption>();
          // When the category encoding excludes nulls, the grouping carries the category filter.
          _FilterDefinition filter = categoryEncoding._excludeNulls ? _FilterDefinition._categoryFilter : null;
          queryGroupBys.Add(new QueryGroupByOption(new _MultiDataFieldQueryGroupingDefinition(new List<IDataFieldDefinition>{categoryEncoding._fromFieldDefinition, categoryEncoding._toFieldDefinition}, categoryEncoding._sortDefinition, filter), null));
          queryAggregates = new List<QueryAggregateOption>();
          // The aggregated weight is stored under this alias rather than under the field name,
          // e.g. an aggregate rendered as "Sum" on field "Amount" gives "Sum_Amount".
          string measureQueryAlias = _EnumUtility._toStringFromAggregate(aggregate.Value) + "_" + valueEncoding._fieldDefinition._getFieldName();
          queryAggregates.Add(new QueryAggregateOption(valueEncoding._fieldDefinition, aggregate.Value, measureQueryAlias));
          queryAggregates.AddRange(this._buildExtendQueryAggregateOptions());
          queryAggregates.AddRange(this._buildDataLabelQueryAggregateOptions());
          queryAggregates.AddRange(this._buildTooltipQueryAggregateOptions());
          queryFilters = new List<QueryFilterOption>();
          if (categoryEncoding._filterDefinition != null)
          {
            queryFilters.Add(new QueryFilterOption(categoryEncoding._filterDefinition, new List<IDataFieldDefinition>()));
          }
          queryFilters.AddRange(this._buildQueryFilterOptions());
          // Each group is one distinct from/to pair, so repeated pairs in the data are merged into
          // a single flow whose weight is the aggregate.
          foreach (IQueryGrouping queryGroup in query.filter(queryFilters).groupBy(queryGroupBys).aggregate(queryAggregates).query().groups){
            IDataSlices dataSlices = queryGroup._dataSlices;
            DataValueType from = queryGroup.item._get(categoryEncoding._fromFieldDefinition._getFieldName());
            DataValueType to = queryGroup.item._get(categoryEncoding._toFieldDefinition._getFieldName());
            DataValueType weight = queryGroup.item._get(measureQueryAlias);
            double? weightNumber = this._getValueAsNumber(weight);
            // Node validity is checked before the weight, so a flow with a rejected node is
            // dropped whatever its weight.
            if (!this._checkNodes(from, to))continue;
            if (!(this._checkNulls(weightNumber, hideNulls, hideNaNs)))continue;
            this._sankeyFlowsData.Add(new _SankeyFlowDataModel(dataSlices, from, to, weight, weightNumber, this._getExtendValues(queryGroup.item), queryGroup.item));
          }
        }
        else {
          List<QueryFilterOption> queryFilters;
          List<QueryAggregateOption> queryAggregates;
          List<QuerySelectOption> queryProjections = new List<QuerySelectOption>();
          queryProjections.Add(new QuerySelectOption(categoryEncoding._fromFieldDefinition));
          queryProjections.Add(new QuerySelectOption(categoryEncoding._toFieldDefinition));
          queryProjections.Add(new QuerySelectOption(valueEncoding._fieldDefinition));
          queryAggregates = new List<QueryAggregateOption>();
          queryAggregates.AddRange(this._buildExtendQueryAggregateOptions());
          queryAggregates.AddRange(this._buildDataLabelQueryAggregateOptions());
          queryAggregates.AddRange(this._buildTooltipQueryAggregateOptions());
          queryFilters = new List<QueryFilterOption>();
          if (categoryEncoding._filterDefinition != null)
          {
            queryFilters.Add(new QueryFilterOption(categoryEncoding._filterDefinition, new List<IDataFieldDefinition>()));
          }
          queryFilters.AddRange(this._buildQueryFilterOptions());
          // Without an aggregate each row becomes its own flow, so repeated from/to pairs produce
          // separate flows, and the weight is read under the raw field name.
          foreach (IQueryItem queryItem in query.filter(queryFilters).select(queryProjections).aggregate(queryAggregates).query().items){
            DataValueType from = queryItem.item._get(categoryEncoding._fromFieldDefinition._getFieldName());
            DataValueType to = queryItem.item._get(categoryEncoding._toFieldDefinition._getFieldName());
            DataValueType weight = queryItem.item._get(valueEncoding._fieldDefinition._getFieldName());
            double? weightNumber = this._getValueAsNumber(weight);
            if (!this._checkNodes(from, to))continue;
            if (!(this._checkNulls(weightNumber, hideNulls, hideNaNs)))continue;
            this._sankeyFlowsData.Add(new _SankeyFlowDataModel(queryItem._dataSlices, from, to, weight, weightNumber, this._getExtendValues(queryItem.item), queryItem.item));
          }
        }
      }
    }
    /// <summary>
    /// Null gives null, numbers pass through, dates become their valueOf() result, booleans become
    /// NaN, and any other value such as a string falls through as null.
    /// </summary>
    private double? _getValueAsNumber(DataValueType value){
      if (value == null){
        return null;
      }
      double? valueAsNumber = null;
      if (Functions.TypeOf(value) == "number")
      {
        valueAsNumber = (double?)value;
      }
      else if (value.Value is Date)
      {
        Date date = (Date)value;
        valueAsNumber = new double?(date.valueOf());
      }
      else if (Functions.TypeOf(value) == "boolean" || Functions.TypeOf(value) == "boolean"){
        valueAsNumber = new double?(double.NaN);
      }
      return valueAsNumber;
    }
    /// <summary>
    /// A flow is kept only for a non-negative number: null is always rejected, NaN fails the
    /// comparison below, and negatives fail too. For example, -3 gives false, 0 gives true, and NaN
    /// gives false.
    /// </summary>
    private bool _checkNulls(double? value, ShowNulls hideNulls, ShowNulls hideNaNs){
      if (!value.HasValue && hideNulls == ShowNulls.zero)return false;
      if (Functions.isNaN(value) && hideNaNs == ShowNulls.zero)return false;
      if (!value.HasValue)return false;
      double number = value.Value;
      // Written as a negated comparison so that NaN, which compares false with everything, is
      // rejected along with negative weights.
      if (!(number >= 0d))return false;
      return true;
    }
  }
}
