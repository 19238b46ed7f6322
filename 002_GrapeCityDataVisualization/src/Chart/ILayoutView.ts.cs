/*
 * Disposable view for one layout that is also its own view model, exposing its definition, plot
 * area and plot panes, traversing or finding its plot views, and loading data and laying itself
 * out.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILayoutView : IView, IIdentityView, IDisposable, IViewModel
    {
        ILayoutDefinition _getDefinition();
        IPlotAreaView _getPlotAreaView();

        bool _hasSelection();

        void _traversePlotView<TContext>(ITraverseCallbackWithContext<IPlotView, TContext> callback, TContext context) where TContext : ITraverseContext;

        List<IPlotsPaneModel> _plotsPaneViews();

        // API
        void _loadDataSource(IDataSource dataSource);
        List<IPlotView> _findAllPlotViews();
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
        void _layoutData();
    }
}
