/*
 * A disposable, hit-testable layer that holds the legend views of a plot area. Its layout takes a
 * render, a rectangle and a context, and returns a rectangle. A builder creates it from the plot
 * area view and a list of legend views.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendLayerView: IView, IViewWithHitTest, IDisposable
    {
        IPlotAreaView _getPlotAreaView();

        List<ILegendView> _getLegendViews();

        IRectangle _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }

    public interface ILegendLayerViewBuilder
    {
        ILegendLayerView _buildLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews);
    }
}
