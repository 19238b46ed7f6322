/*
 * Holds three interval settings for an axis plugin, majorTickInterval, minorTickInterval and
 * labelInterval, each starting at 1. Unlike the neighbouring option classes, its constructor reads
 * JSON through _IOptionMetadata.parseJsonObject rather than JsonOption.to. Every setter passes its
 * value through a _NumberValidator built with identical arguments. The setter stores the validated
 * result only when it differs from the current value.
 */
namespace GrapeCity.DataVisualization.Options {
  public class _ExcelIntervalHiddenAxisPluginOption : _Option, IExcelIntervalHiddenAxisPluginOption {
    public _ExcelIntervalHiddenAxisPluginOption(System.Nullable<System.Text.Json.JsonElement> option = null, System.Nullable<bool> strictMode = null) : base(null, strictMode) {
      // Only the major interval is reset after the base constructor has run. The other two rely on
      // their field initializers.
      this._majorTickInterval = 1;
      if (option != null) {
        _IOptionMetadata.parseJsonObject(this, option, strictMode);
      }
    }
    private double _minorTickInterval = 1;
    private double _labelInterval = 1;
    private double _majorTickInterval = 1;
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonIntegerConverter), true)]
    [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._NumberValidator), true, 1, null, true)]
    public double majorTickInterval {
      get { return this._majorTickInterval; }
      set {
        {
          var validator = new GrapeCity.DataVisualization.Chart._NumberValidator(true, 1, null, true, false);
          value = validator.validate(value, "majorTickInterval", this);
        }
        if (this._majorTickInterval != value) {
          this._majorTickInterval = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonIntegerConverter), true)]
    [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._NumberValidator), true, 1, null, true)]
    public double minorTickInterval {
      get { return this._minorTickInterval; }
      set {
        {
          var validator = new GrapeCity.DataVisualization.Chart._NumberValidator(true, 1, null, true, false);
          value = validator.validate(value, "minorTickInterval", this);
        }
        if (this._minorTickInterval != value) {
          this._minorTickInterval = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonIntegerConverter), true)]
    [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._NumberValidator), true, 1, null, true)]
    public double labelInterval {
      get { return this._labelInterval; }
      set {
        {
          var validator = new GrapeCity.DataVisualization.Chart._NumberValidator(true, 1, null, true, false);
          value = validator.validate(value, "labelInterval", this);
        }
        if (this._labelInterval != value) {
          this._labelInterval = value;
        }
      }
    }
  }
}
