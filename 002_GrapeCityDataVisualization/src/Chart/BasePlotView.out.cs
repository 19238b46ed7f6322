// Copies kept out of the build, moved unchanged from BasePlotView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    [TypeScriptClass(IsAmbient = true)]
    public partial interface IPlotView
    {
        /// <summary>
        /// Draws through the given render and context; layout is a separate call that receives the
        /// target rectangle.
        /// </summary>
        void _draw(IRender render, IRenderContext context);

        IRectangle _rectangle();

        void _layout(IRender render, IRectangle rectangle, IRenderContext context);

        /// <summary>
        /// Data layout, overlay generation and applying conditional formatting rules take no
        /// arguments and return nothing, so they act only on the view's own state.
        /// </summary>
        void _layoutData();

        void _generateOverlays();

        void _applyConditionFormattingRules();

        /// <summary>
        /// The data label render and the data label option and definition for point views are
        /// exposed for label handling.
        /// </summary>
        IDataLabelsRender _getDataLabelsRender();

        IPlotDefinition _getDefinition();
        GrapeCity.DataVisualization.Options.IDataLabelOption _getDataLabelOptionForPointView();
        IDataLabelDefinition _getDataLabelDefinitionForPointView();
        IPlotListLayoutView _getLayoutView();
        ICoordinateSystemView _coordinateSystemView();
        IPlotListView _plotListView();

        IPlotAreaView _plotAreaView();
        List<IOverlayView> _getOverlayViews();
        IColorIterator _colorIterator { get; }

        /// <summary>
        /// Returns the point views that match a condition string.
        /// </summary>
        List<IPointView> _query(string condition);
        bool _hasSelectedPointView();

        /// <summary>
        /// Filtering returns a list of point views; _hasSelectedPointView gives only a yes-or-no
        /// result.
        /// </summary>
        List<IPointView> _filterPointViews();

        List<IAdornerSelectingView> _getAdornerSelectingViews();

        /// <summary>
        /// Each traversal takes a callback typed to one view kind and a context of any
        /// ITraverseContext type. The same context object is handed to the callback, so it can
        /// carry state through the walk.
        /// </summary>
        void _traversePointView<TContext>(ITraverseCallbackWithContext<IPointView, TContext> callback, TContext context) where TContext : ITraverseContext;
        void _traverseAdditionView<TContext>(ITraverseCallbackWithContext<IPlotAdditionView, TContext> callback, TContext context) where TContext : ITraverseContext;
        void _traverseOverlayView<TContext>(ITraverseCallbackWithContext<IOverlayView, TContext> callback, TContext context) where TContext : ITraverseContext;
        void _traverseDataLabelContainerView<TContext>(ITraverseCallbackWithContext<IDataLabelContainerView, TContext> callback, TContext context) where TContext : ITraverseContext;
    }
}
