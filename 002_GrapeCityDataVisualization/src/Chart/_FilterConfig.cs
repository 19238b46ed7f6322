namespace GrapeCity.DataVisualization.Chart
{
  public class _FilterConfig : IFilterConfig
  {
    public bool _ignoreCase { get; private set; }
  }
}
