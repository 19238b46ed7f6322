/*
 * Declares the view of one node in a hierarchical plot. It combines many view capabilities, such
 * as hit testing, hover, selection, legend encoding, conditional formatting and animation, with
 * access to the tree. A node links back to its hierarchical plot view and holds a list of child
 * views. It exposes both a data value and a separate summary value, along with its depth, path and
 * key.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPointView :
        IPointView,
        IViewWithHitTest,
        IViewModel,
        IScalableView,
        IHoverView,
        IAdornerSelectingView,
        ISelectingView,
        IIdentityView,
        ISupportConditionalFormattingRuleView,
        ISupportLegendColorView,
        ISupportLegendShapeView,
        ISupportLegendSizeView,
        ISupportLegendLightnessView,
        ISupportLegendBackgroundColorView,
        ISupportConditionalFormattingRuleActionPropertyAccessor,
        IAnimationView,
        IWithDataPointStyleOption,
        IWithSelectedStyleOption,
        IWithContains,
        IWithUnselectedStyleOption,
        IViewWithHasSelection
    {
        IHierarchicalPlotView _getHierarchicalPlotView();
        string _getName();
        List<IHierarchicalPointView> _children { get; }
        /// <summary>
        /// Visits child views with a callback and a context supplied by the caller; the context
        /// must be a reference type that implements ITraverseContext.
        /// </summary>
        void _traverseHierarchicalChildView<TContext>(ITraverseCallbackWithContext<IHierarchicalPointView, TContext> callback, TContext context) where TContext : class, ITraverseContext;
        void _traverseHierarchicalPointView<TContext>(ITraverseCallbackWithContext<IHierarchicalPointView, TContext> callback, TContext context) where TContext : class, ITraverseContext;
        double _getDataValue();
        int _depth();
        List<string> _path();
        DataValueType _key();
        double _getDataSummaryValue();
    }
}
