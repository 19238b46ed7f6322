/*
 * Policy that decides, for each point view, whether that point should be visible.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointVisibilityPolicy
    {
        bool _shouldVisible(IPointView pointView);
    }
}
