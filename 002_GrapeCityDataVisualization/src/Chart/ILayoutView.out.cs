// Copies kept out of the build, moved unchanged from ILayoutView.cs: the built copies stand in other files.
using System;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Disposable view of one layout definition, with hit testing and selection state.
    /// </summary>
    public interface ILayoutView :
        IView,
        IIdentityView,
        IViewWithHitTest,
        IViewWithHasSelection,
        IDisposable
    {
        ILayoutDefinition _getLayoutDefinition();

        IPlotAreaView _getPlotAreaView();

        /// <summary>
        /// The context must be a reference type, so the callback can report back through it.
        /// </summary>
        void _traversePlotView<TContext>(ITraverseCallbackWithContext<IPlotView, TContext> callback, TContext context)
            where TContext : class, ITraverseContext;

        List<IPlotsPaneModel> _plotsPaneViews();

        void _loadDataSource(IDataSource dataSource);

        List<IPlotView> _findAllPlotViews();

        /// <summary>
        /// Needs a render, target rectangle and render context; _layoutData takes none of these.
        /// </summary>
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);

        void _layoutData();
    }
}
