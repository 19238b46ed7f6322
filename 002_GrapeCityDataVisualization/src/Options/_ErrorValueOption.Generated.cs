/*
 * Carries one pair of error amounts, positive and negative, as nullable numbers. _ErrorBarOption's
 * errorValues list uses converters that name this type. When a JSON element is passed, the
 * constructor hands it to JsonOption.to after calling the base constructor with null.
 */
namespace GrapeCity.DataVisualization.Options {
  public class _ErrorValueOption : _Option, IErrorValueOption {
    public _ErrorValueOption(System.Nullable<System.Text.Json.JsonElement> option = null, System.Nullable<bool> strictMode = null) : base(null, strictMode) {
      if (option != null) {
        GrapeCity.DataVisualization.Chart.JsonOption.to(this, option, strictMode);
      }
    }
    private double? _positive = null;
    private double? _negative = null;
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
    public double? positive {
      get { return this._positive; }
      set {
        // No validator runs here, so any double, including a negative one, or null is stored as
        // given. The negative setter behaves the same way.
        if (this._positive != value) {
          this._positive = value;
        }
      }
    }
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
    [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
    public double? negative {
      get { return this._negative; }
      set {
        if (this._negative != value) {
          this._negative = value;
        }
      }
    }
  }
}
