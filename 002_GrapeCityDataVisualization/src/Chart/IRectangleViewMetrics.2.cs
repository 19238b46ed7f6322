/*
 * Measures a rectangle view against a suggested size using a renderer.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleViewMetrics
    {
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
    }
}
