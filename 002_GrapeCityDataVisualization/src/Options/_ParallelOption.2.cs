/*
 * Passes the JSON straight to the base constructor rather than applying it after defaults.
 */
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
  public partial class _ParallelOption : _Option, IParallelOption
  {
    public _ParallelOption(JsonElement? option = null, bool? strictMode = null) 
      : base(option, strictMode)
    { }
  }
}
