/*
 * View of one plot. It links the plot definition, the layout view, the coordinate system and the
 * plot list view. It owns the point, overlay, addition and data label container views. It also
 * covers data layout, overlay generation, conditional formatting, selection state, point queries
 * and layout into a rectangle.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotView : IView, IIdentityView, IViewModel, IWithLabelViewTraversal, Options.IWithDataPointStyleOption, Options.IWithSelectedStyleOption, Options.IWithUnselectedStyleOption, Options.IWithHoverStyleOption
    {
        IColorIterator _colorIterator { get; }

        IPlotDefinition _getDefinition();
        IPlotDefinition _getPlotDefinition();
        IDataLabelDefinition _getDataLabelDefinitionForPointView();
        IPlotListLayoutView _getLayoutView();

        List<IPointView> _getPointViews();

        List<IOverlayView> _getOverlayViews();

        /// <summary>
        /// Each traversal takes a callback plus a context constrained to ITraverseContext, so state
        /// can be carried across the visited views without a closure.
        /// </summary>
        void _traversePointView<TContext>(ITraverseCallbackWithContext<IPointView, TContext> callback, TContext context) where TContext : ITraverseContext;

        void _traverseAdditionView<TContext>(ITraverseCallbackWithContext<IPlotAdditionView, TContext> callback, TContext context) where TContext : ITraverseContext;

        void _traverseOverlayView<TContext>(ITraverseCallbackWithContext<IOverlayView, TContext> callback, TContext context) where TContext : ITraverseContext;

        void _traverseDataLabelContainerView<TContext>(ITraverseCallbackWithContext<IDataLabelContainerView, TContext> callback, TContext context) where TContext : ITraverseContext;

        void _applyConditionFormattingRules();
        bool _hasSelectedPointView();
        List<IAdornerSelectingView> _getAdornerSelectingViews();

        ICoordinateSystemView _coordinateSystemView();
        IRectangle _rectangle();
        /// <summary>
        /// _filterPointViews and _query both return point view lists; _query selects by a condition
        /// string.
        /// </summary>
        List<IPointView> _filterPointViews();
        IDataLabelOption _getDataLabelOptionForPointView();
        IPlotConfigTooltipOption _dataPointTooltipOption();
        void _layoutData();
        void _generateOverlays();
        List<IPointView> _query(string condition);
        /// <summary>
        /// Unlike _layoutData, which takes no arguments, _layout receives the render, the target
        /// rectangle and the render context.
        /// </summary>
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);

        IPlotListView _plotListView();
        IDataLabelsRender _getDataLabelsRender();
    }
}
