/*
 * Disposable, identified rectangle view for a layout list that exposes its plot area view and its
 * layout views.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILayoutListView : IRectangleView, IView, IRectangleLayoutView, IIdentityView, System.IDisposable
    {
        IPlotAreaView _getPlotAreaView();

        // private API
        System.Collections.Generic.List<ILayoutView> _getLayoutViews();
    }
}
