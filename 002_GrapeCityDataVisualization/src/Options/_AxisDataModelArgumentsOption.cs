/*
 * Holds one boolean argument for axis data models, which is read from JSON through a boolean
 * converter.
 */
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
 public class _AxisDataModelArgumentsOption : _Option, IAxisDataModelArgumentsOption, IOption
 {
 private bool ascendingDimension;
  [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
  public bool isAscendingDimension { get { return this.ascendingDimension; } set { if (this.ascendingDimension != value) { this.ascendingDimension = value; } } }
  public _AxisDataModelArgumentsOption(global::System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(null,strictMode)
  {
    // The default is set before JSON is applied, so a JSON value overrides it.
    this.ascendingDimension = dp.a(0) != 0;
    if (option != null)
    {
    JsonOption.to(this, option, strictMode);
    }
  }
 }
}
