/*
 * Adds a parallel settings object to the plot configuration, and answers interface queries for the
 * parallel name with itself.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _ParallelPlotConfigOption : _PlotConfigOption, IParallelPlotConfigOption
  {
    public _ParallelPlotConfigOption(JsonElement? option = null, bool? strictMode = null) 
      : base(null, strictMode)
    {
      parallel = null;
      if (option != null)
        _setOption(option.Value, strictMode);
    }
    #region parallel
    private IParallelOption _parallel;
    /// <summary>
    /// A JSON object here becomes a _ParallelOption.
    /// </summary>
    [ToDeserialize(
      typeof(_JsonObjectOptionConverter), 
      false,
      "_ParallelOption",
      _JsonNullConverter.Single.NotNullable
    )]
    public IParallelOption parallel
    {
      get { return _parallel; }
      set { if (this._parallel != value) this._parallel = value; }
    }
    #endregion

    /// <summary>
    /// Returns this object when asked for IQueryInterface.parallel. Any other name falls through to
    /// the base class, so the names the base already answers keep working.
    /// </summary>
    public override IQueryInterface queryInterface(string name)
    {
      if(name == IQueryInterface.parallel)
      {
        return this;
      }
      return base.queryInterface(name);
    }
  }
}
