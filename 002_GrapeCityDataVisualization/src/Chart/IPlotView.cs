/*
 * View of one plot. It links back to its plot definition, its list layout view, its coordinate
 * system view and its plot list view, and it holds lists of point, overlay and adorner selecting
 * views. Generic traversal methods visit point, addition, overlay and data label container views
 * through a callback and a context that the caller chooses. Other members apply conditional
 * formatting rules, filter point views, lay out data, generate overlays, query point views by a
 * condition string, and lay the plot out into a rectangle.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotView : IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView,
        IViewWithHasSelection, IWithLabelViewTraversal, IWithDataPointStyleOption, IWithSelectedStyleOption,
        IWithUnselectedStyleOption, IWithHoverStyleOption
    {
        IColorIterator _colorIterator { get; }
        IPlotDefinition _getPlotDefinition();
        IDataLabelDefinition _getDataLabelDefinitionForPointView();
        IPlotListLayoutView _getLayoutView();
        List<IPointView> _getPointViews();
        List<IOverlayView> _getOverlayViews();
        /// <summary>
        /// Each traversal hands the caller's context object to the callback, and that context must
        /// be a reference type that implements ITraverseContext.
        /// </summary>
        void _traversePointView<TContext>(ITraverseCallbackWithContext<IPointView, TContext> callback, TContext context)
                where TContext : class, ITraverseContext;
        void _traverseAdditionView<TContext>(ITraverseCallbackWithContext<IPlotAdditionView, TContext> callback, TContext context)
                where TContext : class, ITraverseContext;
        void _traverseOverlayView<TContext>(ITraverseCallbackWithContext<IOverlayView, TContext> callback, TContext context)
                where TContext : class, ITraverseContext;
        void _traverseDataLabelContainerView<TContext>(ITraverseCallbackWithContext<IDataLabelContainerView, TContext> callback, TContext context)
                where TContext : class, ITraverseContext;
        void _applyConditionFormattingRules();
        List<IAdornerSelectingView> _getAdornerSelectingViews();
        
        ICoordinateSystemView _coordinateSystemView();

        IRectangle _rectangle();
        
        List<IPointView> _filterPointViews();
        
        IDataLabelOption _getDataLabelOptionForPointView();

        IPlotConfigTooltipOption _dataPointTooltipOption();

        void _layoutData();

        void _generateOverlays();

        /// <summary>
        /// Returns the point views that match the condition string.
        /// </summary>
        List<IPointView> _query(string condition);
        
        /// <summary>
        /// Unlike IPointView._layout, laying out a plot also takes the target rectangle.
        /// </summary>
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);

        IPlotListView _plotListView();

        IDataLabelsRender _getDataLabelsRender();
    }
}
