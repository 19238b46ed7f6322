/*
 * Model holding a single numeric tick value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITickValueModel
    {
        double tick { get; }
    }
}
