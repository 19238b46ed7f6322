namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Scopes named by <see cref="ChartAPIAttribute"/>.
    /// </summary>
    public enum APIScope
    {
        Internal
    }
}
