/*
 * Scrollable, hit-testable rectangle view that exposes one coordinate system view and a read-only
 * list of plot views.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotListView : IView, IQueryInterface, IScrollableView, IRectangleView, IRectangleLayoutView, IViewWithHitTest
    {
        ICoordinateSystemView _getCoordinateSystemView();

        IReadOnlyList<IPlotView> _getPlotViews();
    }
}
