/*
 * Result of measuring a rectangle view, holding the measured size.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleViewMetricsResult
    {
        ISize _size { get; }
    }
}
