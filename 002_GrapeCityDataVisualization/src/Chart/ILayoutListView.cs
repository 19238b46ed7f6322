/*
 * A disposable, hit-testable rectangle view with an identity, which gives access to its plot area
 * view and its list of layout views.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    
    public interface ILayoutListView :
        IView,
        IRectangleView,
        IRectangleLayoutView,
        IIdentityView,
        IViewWithHitTest,
        IDisposable
    {
        IPlotAreaView _getPlotAreaView();

        List<ILayoutView> _getLayoutViews();
    }
}
