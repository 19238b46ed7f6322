/*
 * Extends the plot-area options with one parallel settings object, which is null until JSON
 * supplies it.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _ParallelPlotAreaOption : _PlotAreaOption, IParallelPlotAreaOption
  {
    public _ParallelPlotAreaOption(JsonElement? option = null, bool? strictMode = null) 
      : base(null, strictMode)
    {
      parallel = null;
      if (option != null)
        _setOption(option.Value, strictMode);
    }
    #region parallel
    private IParallelConfigOption _parallel;
    /// <summary>
    /// A JSON object for this property is read into a new _ParallelConfigOption, since the
    /// interface type alone does not name a class to build.
    /// </summary>
    [ToDeserialize(
      typeof(_JsonObjectOptionConverter), 
      false,
      "_ParallelConfigOption",
      _JsonNullConverter.Single.NotNullable
    )]
    public IParallelConfigOption parallel
    {
      get { return _parallel; }
      set { if (this._parallel != value) this._parallel = value; }
    }
    #endregion
  }
}
