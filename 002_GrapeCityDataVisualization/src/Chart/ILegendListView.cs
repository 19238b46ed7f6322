/*
 * A scrollable, disposable list of legend views, tied to a legend layer view and a plot area view.
 * It exposes an optional group width, an optional maximum group width, and its scroll rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    
    public interface ILegendListView : IView,
        IScrollableView,
        IRectangleView,
        IRectangleLayoutView,
        IViewWithHitTest,
        IDisposable
    {
        ILegendLayerView _getLegendLayerView();

        IPlotAreaView _getPlotAreaView();

        List<ILegendView> _legendViews();

        double? _groupWidth();

        double? _groupMaxWidth();

        IRectangle _getScrollRect();
    }
}
