/*
 * Wraps the axis settings of a parallel chart in a single axis property, which starts as null and
 * is filled from JSON when JSON is given.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
  public class _ParallelConfigOption : _Option, IParallelConfigOption
  {
    public _ParallelConfigOption(JsonElement? option = null, bool? strictMode = null) 
      : base(null, strictMode)
    {
      axis = null;
      if (option != null)
        _setOption(option.Value, strictMode);
    }
    #region axis
    private IParallelAxisOption _axis;
    /// <summary>
    /// A JSON object for this property is read into a new _ParallelAxisOption.
    /// </summary>
    [ToDeserialize(
      typeof(_JsonObjectOptionConverter), 
      false,
      "_ParallelAxisOption",
      _JsonNullConverter.Single.NotNullable
    )]
    public IParallelAxisOption axis
    {
      get { return _axis; }
      set { if (this._axis != value) this._axis = value; }
    }
    #endregion
  }
}
