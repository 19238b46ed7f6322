/*
 * Extends the axis data-model arguments with a plots list of names. JSON may supply the list
 * through an array, null or string converter, the last given "," as its extra argument. The setter
 * routes each value through _NameArrayOptionValidator before storing it.
 */
namespace GrapeCity.DataVisualization.Options {
  public class _ExcelAxisDataModelArgumentsOption : _AxisDataModelArgumentsOption, IExcelAxisDataModelArgumentsOption {
    public _ExcelAxisDataModelArgumentsOption(System.Nullable<System.Text.Json.JsonElement> option = null, System.Nullable<bool> strictMode = null) : base(null, strictMode) {
      // Field initializers run before the base constructor. This reset therefore makes _plots null
      // again after the base constructor finishes and before JsonOption.to applies any JSON.
      this._plots = null;
      if (option != null) {
        GrapeCity.DataVisualization.Chart.JsonOption.to(this, option, strictMode);
      }
    }
    private System.Collections.Generic.List<string> _plots = null;
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonArrayStringArrayConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringStringArrayConverter), true, ",")]
    [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._NameArrayOptionValidator), false)]
    public System.Collections.Generic.List<string> plots {
      get { return this._plots; }
      set {
        {
          var validator = new GrapeCity.DataVisualization.Chart._NameArrayOptionValidator(false);
          value = validator.validate(value, "plots", this);
        }
        if (this._plots != value) {
          this._plots = value;
        }
      }
    }
  }
}
