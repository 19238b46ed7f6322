/*
 * Holds the case-folding flag; a null or false input both leave it off.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _FilterConfig : IFilterConfig
  {
    public _FilterConfig(bool? ignoreCase)
    {
      _ignoreCase = ignoreCase == true;
    }

    public bool _ignoreCase { get; private set; }
  }
}
