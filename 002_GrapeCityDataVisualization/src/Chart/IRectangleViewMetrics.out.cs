// Copies kept out of the build, moved unchanged from IRectangleViewMetrics.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleViewMetricsResult
    {
        ISize _size { get; }
    }
}
