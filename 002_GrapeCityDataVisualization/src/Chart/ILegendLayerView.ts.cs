/*
 * Disposable layer over a plot area that holds legend views; its layout takes a rectangle and
 * returns a rectangle.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    // 或 LegendOverlayItem
    public interface ILegendLayerView : IView, IDisposable
    {
        IPlotAreaView _getPlotAreaView();
        List<ILegendView> _getLegendViews();
        IRectangle _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }
}
