/*
 * Policy that produces a color for the view passed to it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotColorPolicy
    {
        IColor _buildColor(IView view);
    }
}
