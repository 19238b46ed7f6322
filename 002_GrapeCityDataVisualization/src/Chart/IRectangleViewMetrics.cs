namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleViewMetricsResult
    {
        ISize _size { get; }
    }

    /// <summary>
    /// Measuring is given a suggested size and returns its own resulting size.
    /// </summary>
    public interface IRectangleViewMetrics
    {
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
    }
}
