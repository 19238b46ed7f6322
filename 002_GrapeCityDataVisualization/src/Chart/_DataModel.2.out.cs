// Copies kept out of the build, moved unchanged from _DataModel.2.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  /// <summary>
  /// Base plot data model that, on construction, stores the plot definition, the data source and
  /// the definition's plugins. It then runs one aggregate query over the definition's extend
  /// encodings and keeps the first result item as a name-to-value map. The other helpers turn the
  /// generic encodings definition into query options for subclasses to feed their own queries:
  /// select, order-by and aggregate options per field, aggregate lists for legend, data-label,
  /// tooltip and dimension-text encodings, and filter options. _SeriesDataModel below adds only a
  /// filtered flag that starts false.
  /// </summary>
  public abstract class _BasePlotDataModel<TEncodingsDefinition, TDefinition> : _DataModel, IPlotData, IQueryInterface, IWithEncodingsDefinition<TEncodingsDefinition>, IPlotDataModel, IDataModel, IModel where TEncodingsDefinition : class, IEncodingsDefinition where TDefinition : class, IPlotDefinition, IWithEncodingsDefinition<TEncodingsDefinition> {
    private readonly Dictionary<string, DataValueType> __Extends;
    protected readonly IDataSource _dataSource;
    protected readonly PluginCollection _pluginCollection;
    private TDefinition _Definition;

    /// <summary>
    /// The base constructor runs first with the data source's slices. The body must assign the
    /// definition before building the extend options, because _getGenericEncodingsDefinition reads
    /// it through the _definition property.
    /// </summary>
    public _BasePlotDataModel(TDefinition definition, IDataSource dataSource) : base(dataSource._buildDataSlices()) {
      this._definition = definition;
      this._dataSource = dataSource;
      this._pluginCollection = definition._pluginCollection;

      var queryAggregateOptions = new List<IQueryAggregateOption>();
      queryAggregateOptions.push(this._buildExtendQueryAggregateOptions().toArray());
      // This query carries only the extend aggregates; no select, order-by or filter options are
      // added to it here.
      var queryResult = dataSource._getDataSourceDefinition()._buildQuery(dataSource).aggregate(queryAggregateOptions).query();

      // Only the first result item is read. An empty result leaves extends as an empty dictionary
      // rather than null.
      if (queryResult.items.Count > 0) {
        this.__Extends = this._getExtendValues(queryResult.items.@get(0).item);
      }
      else {
        this.__Extends = new Dictionary<string, DataValueType>();
      }
    }

    public TEncodingsDefinition _getGenericEncodingsDefinition() {
      return this._definition._getGenericEncodingsDefinition();
    }

    /// <summary>
    /// No-op by default; subclasses may override it for set-up beyond the constructor.
    /// </summary>
    public virtual void _initialize() {
    }

    protected IQuerySelectOption _buildQuerySelectOption(IDataFieldDefinition dataFieldDefinition) {
      return _QueryUtility._buildQuerySelectOption(dataFieldDefinition._getDataField());
    }

    protected IQueryOrderByOption _buildQueryOrderByOption(ISortDefinition sortDefinition, IDataFieldDefinition dataFieldDefinition) {
      return _QueryUtility._buildQueryOrderByOption(sortDefinition, dataFieldDefinition._getDataField());
    }

    protected IQueryAggregateOption _buildQueryAggregateOption(IDataFieldDefinition dataFieldDefinition, Aggregate aggregate) {
      return _QueryUtility._buildQueryAggregateOption(dataFieldDefinition._getDataField(), aggregate);
    }

    /// <summary>
    /// Legend encodings are visited in a fixed order: color, shape, size, background color,
    /// lightness. For example, a color values-name legend with fields A and B under Sum, plus a
    /// size aggregate-field legend on C under Avg, gives [A Sum, B Sum, C Avg]. Every field of a
    /// values-name legend shares that legend's one aggregate. Other legend kinds and null encodings
    /// add nothing, since an is-test on null is false.
    /// </summary>
    protected List<IQueryAggregateOption> _buildLegendQueryAggregateOptions() {
      var result = new List<IQueryAggregateOption>();
      var definition = this._getGenericEncodingsDefinition();
      foreach (var encoding in new List<IEncodingLegendDefinition>(){definition._getColorEncodingDefinition(), definition._getShapeEncodingDefinition(), definition._getSizeEncodingDefinition(), definition._getBackgroundColorEncodingDefinition(), definition._getLightnessEncodingDefinition()}) {
        {
          if (encoding is IValuesNameEncodingLegendDefinition) {
            var legend = encoding as IValuesNameEncodingLegendDefinition;
            var valuesNameAggregate = legend._getValuesNameLegendEncodingDefinition()._getAggregate();
            foreach(var valuesNameItem in legend._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions) {
              result.push(this._buildQueryAggregateOption(valuesNameItem, valuesNameAggregate));
            }
          }
          else {
            if (encoding is IAggregateFieldEncodingLegendDefinition) {
              var aggregateFieldLegend = encoding as IAggregateFieldEncodingLegendDefinition;
              var fieldDefinition = aggregateFieldLegend._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition();
              var aggregate = aggregateFieldLegend._getAggregateFieldLegendEncodingDefinition()._aggregate;
              result.push(this._buildQueryAggregateOption(fieldDefinition, aggregate));
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// One aggregate option per content encoding, in list order, from the encoding's field and its
    /// aggregate; an empty list gives an empty result.
    /// </summary>
    protected List<IQueryAggregateOption> _buildContentQueryAggregateOptions(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions) {
      var result = new List<IQueryAggregateOption>();
      foreach (var item in contentEncodingDefinitions) {
        result.push(this._buildQueryAggregateOption(item._getFieldDefinition(), item._aggregate));
      }
      return result;
    }

    protected List<IQueryAggregateOption> _buildExtendQueryAggregateOptions() {
      return this._buildContentQueryAggregateOptions(this._getGenericEncodingsDefinition()._extendEncodingDefinitions);
    }

    protected List<IQueryAggregateOption> _buildDataLabelQueryAggregateOptions() {
      return this._buildContentQueryAggregateOptions(this._getGenericEncodingsDefinition()._textEncodingDefinitions);
    }

    protected List<IQueryAggregateOption> _buildTooltipQueryAggregateOptions() {
      return this._buildContentQueryAggregateOptions(this._getGenericEncodingsDefinition()._tooltipEncodingDefinitions);
    }

    protected List<IQueryAggregateOption> _buildDimensionTextQueryAggregateOptions() {
      return this._buildContentQueryAggregateOptions(this._getGenericEncodingsDefinition()._textEncodingDefinitions);
    }

    /// <summary>
    /// Yields at most one filter option, built with an empty field-definition list. With no filter
    /// definition it yields an empty list.
    /// </summary>
    protected List<IQueryFilterOption> _buildQueryFilterOptions() {
      var result = new List<IQueryFilterOption>();
      var filterDefinition = this._getGenericEncodingsDefinition()._getFilterEncodingDefinition();
      if (filterDefinition != null) {
        result.push(new _QueryFilterOption(filterDefinition, new List<IDataFieldDefinition> {}));
      }
      return result;
    }
    /// <summary>
    /// Each extend encoding is looked up by the key built from its data field and aggregate. Keys
    /// absent from the query row are skipped. A value is stored under the alias, or the field name
    /// when the alias is null, so two encodings resolving to the same name leave only the later
    /// value.
    /// </summary>
    protected Dictionary<string, DataValueType> _getExtendValues(_Map<string, DataValueType> values) {
      var extendEncodingDefinitions = this._getGenericEncodingsDefinition()._extendEncodingDefinitions;
      var extendValues = new Dictionary<string, DataValueType>();
      foreach (var extendEncoding in extendEncodingDefinitions) {
        var aggregate = extendEncoding._aggregate;
        var key = _QueryUtility._buildAggregateFieldKey(extendEncoding._getFieldDefinition()._getDataField(), aggregate);
        if (values._has(key)) {
          var value = values._get(key);
          var alias = extendEncoding._getAlias();
          var name = alias != null ? alias : extendEncoding._getFieldDefinition()._getDataField()._getName();
          extendValues.@set(name, value);
        }
      }
      return extendValues;
    }

    public TDefinition _definition {
      get {
        return this._Definition;
      }
      private set {
        this._Definition = value;
      }
      }
    public Dictionary<string, DataValueType> extends {
      get {
        return this.__Extends;
      }
    }
    public IQueryInterface queryInterface(string name) {
      if (name == "") {
        return this;
      }
      return null;
    }
  }
}

namespace GrapeCity.DataVisualization.Chart
{

  public abstract class _SeriesDataModel : _DataModel, ISeriesData {
    private bool __Filtered;
    public bool _filtered {
      get {
        return this.__Filtered;
      }
      set {
        this.__Filtered = value;
      }
      }

    /// <summary>
    /// A new series data model always starts unfiltered.
    /// </summary>
    public _SeriesDataModel(IDataSlices dataSlices) : base(dataSlices) {
      this._filtered = false;
    }
  }
}
