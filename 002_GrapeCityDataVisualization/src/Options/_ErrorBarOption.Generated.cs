/*
 * Holds the settings of one error-bar overlay: a numeric value, error type, direction,
 * orientation, end cap, label, style, the data fields and detail grouping it reads, an aggregate,
 * an error field and a list of per-point error values whose converter names _ErrorValueOption. The
 * constructor fixes the type tag to "errorBar". When a JSON element is supplied, the constructor
 * hands it with this object to JsonOption.to. Each property is a getter over a private field. The
 * setters for detailKey, detailLevel, field and value first adjust or validate the incoming value,
 * and every setter writes only when the new value differs from the stored one.
 */
namespace GrapeCity.DataVisualization.Options {
  public class _ErrorBarOption : _OverlayOption, IErrorBarOption {
    /// <summary>
    /// Passes null instead of option to the base constructor, so the base receives no JSON. The
    /// element goes only to the JsonOption.to call below, which runs after __type is set. With
    /// option null the object keeps its field defaults. strictMode goes to both the base
    /// constructor and JsonOption.to.
    /// </summary>
    public _ErrorBarOption(System.Nullable<System.Text.Json.JsonElement> option = null, System.Nullable<bool> strictMode = null) : base(null, strictMode) {
      __type = "errorBar";
      if (option != null) {
        GrapeCity.DataVisualization.Chart.JsonOption.to(this, option, strictMode);
      }
    }
    private double? _value = null;
    /// <summary>
    /// Defaults a fresh instance reports before any setter runs. They are assigned directly, so
    /// they skip the setter validators. For example, _detailLevel starts at Total even though the
    /// detailLevel setter hands every value to a validator built with Total and Trellis.
    /// </summary>
    private ErrorBarErrorType _errorType = ErrorBarErrorType.StandardDeviation;
    private ErrorBarDirection _direction = ErrorBarDirection.Both;
    private IStyleOption _style = null;
    private string _label = null;
    private bool _endCap = true;
    private ErrorBarOrientation _orientation = ErrorBarOrientation.Vertical;
    private System.Collections.Generic.List<string> _field = null;
    private DetailLevel _detailLevel = DetailLevel.Total;
    private System.Collections.Generic.List<DataValueType> _detailKey = null;
    private Aggregate _aggregate = Aggregate.Average;
    private string _errorField = null;
    private System.Collections.Generic.List<IErrorValueOption> _errorValues = null;
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringConverter), true)]
    public override string type { get { return this.__type; } set { } }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonArrayOptionArrayConverter), true, "_ErrorValueOption")]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionArrayConverter), true, "_ErrorValueOption")]
    public System.Collections.Generic.List<IErrorValueOption> errorValues {
      get { return this._errorValues; }
      set {
        // For a list this is a reference comparison. A different list with the same contents still
        // replaces the stored one, while reassigning the same instance does nothing.
        if (this._errorValues != value) {
          this._errorValues = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringConverter), true)]
    public string errorField {
      get { return this._errorField; }
      set {
        if (this._errorField != value) {
          this._errorField = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(Aggregate))]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(Aggregate))]
    public Aggregate aggregate {
      get { return this._aggregate; }
      set {
        if (this._aggregate != value) {
          this._aggregate = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonArrayDataValueTypeArrayConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonDataValueTypeArrayConverter), true)]
    public System.Collections.Generic.List<DataValueType> detailKey {
      get { return this._detailKey; }
      set {
        // A null assignment is replaced with a new list holding one null entry, so after any set
        // the getter returns a non-null list. For example, detailKey = null leaves Count == 1 and
        // detailKey[0] == null. Before the first set the field is still null. The replacement is
        // always a fresh instance, so for null input the comparison below succeeds and the list is
        // stored.
        value = value ?? new System.Collections.Generic.List<DataValueType> {null};
        if (this._detailKey != value) {
          this._detailKey = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(DetailLevel))]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(DetailLevel))]
    [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._ExcludeDetailLevelValueValidator), false, DetailLevel.Total, DetailLevel.Trellis)]
    public DetailLevel detailLevel {
      get { return this._detailLevel; }
      set {
        {
          // A new validator is built on each assignment with the same arguments as the Validator
          // attribute above. The value it returns, not the raw input, is what gets compared and
          // stored. The property name and this object are passed to it as well.
          var validator = new GrapeCity.DataVisualization.Chart._ExcludeDetailLevelValueValidator(false, DetailLevel.Total, DetailLevel.Trellis);
          value = validator.validate(value, "detailLevel", this);
        }
        if (this._detailLevel != value) {
          this._detailLevel = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonArrayStringArrayConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringStringArrayConverter), true, ",")]
    [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._StringArrayValidator), true)]
    public System.Collections.Generic.List<string> field {
      get { return this._field; }
      set {
        {
          // Follows the same pattern as detailLevel, but this constructor takes five flags while
          // the attribute above lists only the first, true. The list returned by validate replaces
          // the incoming one before the reference comparison below.
          var validator = new GrapeCity.DataVisualization.Chart._StringArrayValidator(true, false, false, true, true);
          value = validator.validate(value, "field", this);
        }
        if (this._field != value) {
          this._field = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(ErrorBarOrientation))]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(ErrorBarOrientation))]
    public ErrorBarOrientation orientation {
      get { return this._orientation; }
      set {
        if (this._orientation != value) {
          this._orientation = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
    public bool endCap {
      get { return this._endCap; }
      set {
        if (this._endCap != value) {
          this._endCap = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringConverter), true)]
    public string label {
      get { return this._label; }
      set {
        if (this._label != value) {
          this._label = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonObjectStyleOptionConverter), true)]
    public IStyleOption style {
      get { return this._style; }
      set {
        // Interface-typed values are compared by reference, so any different style instance is
        // stored even if its settings match.
        if (this._style != value) {
          this._style = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(ErrorBarErrorType))]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(ErrorBarErrorType))]
    public ErrorBarErrorType errorType {
      get { return this._errorType; }
      set {
        if (this._errorType != value) {
          this._errorType = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(ErrorBarDirection))]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(ErrorBarDirection))]
    public ErrorBarDirection direction {
      get { return this._direction; }
      set {
        if (this._direction != value) {
          this._direction = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
    [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._NumberOrNullValidator), false, 0.0, null)]
    public double? value {
      get { return this._value; }
      set {
        {
          // The arguments repeat the attribute's false, 0.0 and null and add four more false
          // flags. The validated result is what reaches the nullable comparison below. There null
          // and any number compare unequal, so switching between them always stores.
          var validator = new GrapeCity.DataVisualization.Chart._NumberOrNullValidator(false, 0.0, null, false, false, false, false);
          value = validator.validate(value, "value", this);
        }
        if (this._value != value) {
          this._value = value;
        }
      }
    }
  }
}
