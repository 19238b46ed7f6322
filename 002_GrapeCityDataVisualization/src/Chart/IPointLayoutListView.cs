/*
 * Disposable, hit-testable rectangle layout list view for points, with a _layoutData step.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointLayoutListView : ILayoutListView, IView, IQueryInterface, IRectangleView,
        IRectangleLayoutView, IIdentityView, IViewWithHitTest, IDisposable
    {
        void _layoutData();
    }
}
