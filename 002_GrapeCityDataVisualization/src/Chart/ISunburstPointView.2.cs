/*
 * A node of the sunburst hierarchy, drawn as a donut-shaped sector. Besides the usual point-view
 * roles, it supports update, scale and path ripple animations and can reach its parent point view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISunburstPointView : IHierarchicalPointView, IPointView, IView, IQueryInterface, IHoverView,
        IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView,
        ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView,
        ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel,
        IModel, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption,
        IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView,
        IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IDonutGraphicsShape1
    {
        ISunburstPointView _getParentPointView();

        /// <summary>
        /// Visits point views with caller context, where TContext must be an ITraverseContext.
        /// </summary>
        void _traversePointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, TContext context)
            where TContext : ITraverseContext;

        /// <summary>
        /// Unlike _traversePointView, this traversal puts no ITraverseContext constraint on
        /// TContext.
        /// </summary>
        void _deepLastTraversePointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, TContext context);

        /// <summary>
        /// Places the sector by center, outer and inner radius, start angle and sweep.
        /// </summary>
        void layout(IPoint center, double radius, double innerRadius, double startAngle, double sweep);
    }
}
