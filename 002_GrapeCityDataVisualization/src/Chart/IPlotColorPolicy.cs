/*
 * Policy that builds a color for a given view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotColorPolicy
    {
        IColor _buildColor(IView view);
    }
}
