/*
 * Plot list view that can render the Cartesian system.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPlotListView : IPlotListView
    {
        void _renderCartesianSystem(IRender render, IRenderContext context);
    }
}
