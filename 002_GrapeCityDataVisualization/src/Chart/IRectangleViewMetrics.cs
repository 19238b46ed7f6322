/*
 * Measures a view against a suggested size with the given render and returns rectangle metrics.
 */
namespace GrapeCity.DataVisualization.Chart
{

    public interface IRectangleViewMetrics
    {
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
    }
}
