/*
 * Scrollable view holding plot views, with a coordinate system view and a way to add plots.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotListView:IScrollableView
    {
        ICoordinateSystemView _getCoordinateSystemView();
        IPlotView[] _getPlotViews();
        void _addPlotView(IPlotView plotView);
    }
}
