/*
 * Base point model holding per-point data: an item dictionary filled by key, extend values and
 * aggregate values handed in at construction, a filtered flag, and an additional kind string.
 * Aggregates are looked up by a key built from a field and an aggregate, and a missing key gives
 * null. Subclasses react to filtering by overriding _onFilteredChanged, which the setter calls
 * only when the flag actually changes.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart {

  public abstract class _PointDataModel : _DataModel, IPointData, IPointDataWithItem, IQueryInterface, IPointDataModel, IDataModel, IModel {
    private readonly Dictionary<string, DataValueType> __Extends;
    private readonly Dictionary<string, DataValueType> __Item;
    private bool __Filtered;
    private _Map<string, DataValueType> __AggregateValues;
    private string __AdditionalKind;

    public Dictionary<string, DataValueType> _item() {
      return this.__Item;
    }

    /// <summary>
    /// Takes the first index of the data slices, or -1 when the slices are null or empty.
    /// </summary>
    public double _dataIndex {
      get {
        if (this._dataSlices != null && this._dataSlices._getLength() != 0) {
          return this._dataSlices._indexes.@get(0);
        }
        return -1;
      }
    }

    public bool _filtered {
      get {
        return this.__Filtered;
      }
      set {
        if (this.__Filtered != value) {
          this.__Filtered = value;
          this._onFilteredChanged(value);
        }
      }
    }

    public _PointDataModel(IDataSlices dataSlices, Dictionary<string, DataValueType> extendValues, _Map<string, DataValueType> aggregateValues) : base(dataSlices) {
      this.__Extends = extendValues;
      // A null aggregate map is replaced by an empty one, so _getAggregateValue can call _has
      // without a null check.
      this.__AggregateValues = aggregateValues != null ? aggregateValues : new _Map<string, DataValueType>();
      this.__Item = new Dictionary<string, DataValueType>();
      this.__Filtered = false;
      // Starts as an empty string rather than null.
      this.__AdditionalKind = "";
    }

    public bool _hasKeyInItem(string key) {
      return _Utility._hasProperty(this.__Item, key, true);
    }

    public void _setItem(string key, DataValueType value) {
      this.__Item.@set(key, value);
    }

    public DataValueType _getItem(string key) {
      return this.__Item.@get(key);
    }

    protected virtual void _onFilteredChanged(bool filtered) {
    }

    public DataValueType _getAggregateValue(IDataFieldDefinition dataFieldDefinition, Aggregate aggregate) {
      var key = _QueryUtility._buildAggregateFieldKey(dataFieldDefinition._getDataField(), aggregate);
      if (this.__AggregateValues._has(key)) {
        return this.__AggregateValues._get(key);
      }
      return null;
    }
    public Dictionary<string, DataValueType> extends {
      get {
        return this.__Extends;
      }
    }
    public string additionalKind {
      get {
        return this.__AdditionalKind;
      }
      set {
        this.__AdditionalKind = value;
      }
    }
    /// <summary>
    /// Only the empty name resolves to this model; any other name yields null unless a subclass
    /// overrides this.
    /// </summary>
    public virtual IQueryInterface queryInterface(string name) {
      if (name == "") {
        return this;
      }
      return null;
    }
  }
}
