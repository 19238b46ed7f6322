/*
 * Policy with a single parameterless _apply step, which its builder binds to a coordinate system
 * view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotViewOrderPolicy
    {
        void _apply();
    }
}
