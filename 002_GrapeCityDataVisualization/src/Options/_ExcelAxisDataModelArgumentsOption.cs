/*
 * Extends the axis arguments with a list of plot names, which JSON may give as a string array, as
 * null, or as a comma separated string.
 */
using GrapeCity.DataVisualization.Chart;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Options
{
 public class _ExcelAxisDataModelArgumentsOption : _AxisDataModelArgumentsOption, IExcelAxisDataModelArgumentsOption, IAxisDataModelArgumentsOption, IOption
 {
 private List<string> plotNames;
  [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), true)]
  [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
  [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), true, ",")]
  [Validator(typeof(_NameArrayOptionValidator), false)]
  public List<string> plots
  {
  get { return this.plotNames; }
  // Every assignment, including one from JSON, passes through the name validator, and the value it
  // returns is what gets stored.
  set { value = new _NameArrayOptionValidator(dp.a(0) != 0).validate(value, dq.j("",62071), this); if (this.plotNames != value) { this.plotNames = value; } }
  }
  /// <summary>
  /// The base gets null, so the JSON is applied only here, after both defaults are set.
  /// </summary>
  public _ExcelAxisDataModelArgumentsOption(global::System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(null,strictMode)
  {
    this.plotNames = null;
    if (option != null)
    {
    JsonOption.to(this, option, strictMode);
    }
  }
 }
}
