/*
 * Decides whether a given point view should be visible.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointVisibilityPolicy
    {
        bool _shouldVisible(IPointView pointView);
    }
}
