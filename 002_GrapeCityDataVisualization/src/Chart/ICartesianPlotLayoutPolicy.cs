/*
 * Layout policy that lays out a Cartesian plot view and applies a percentage layout to it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPlotLayoutPolicy
    {
        void _layout(ICartesianPlotView plotView);

        void _percentagewise(ICartesianPlotView plotView);
    }
}
