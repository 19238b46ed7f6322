/*
 * Sunburst point view that combines hierarchy, selection, update, scale and ripple animation, and
 * donut shape contracts. It reaches its parent point view and offers two ways of visiting point
 * views with a context. It is laid out as an arc from a center, a radius, an inner radius and
 * angles.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISunburstPointView : IHierarchicalPointView, IViewWithHasSelection, IUpdateAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IDonutGraphicsShape
    {
        ISunburstPointView _getParentPointView();
        void _traversePointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, TContext context) where TContext : class, ITraverseContext;
        void _deepLastTraversePointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, TContext context);

		void layout(IPoint center, double radius, double innerRadius, double startAngle, double sweep);
    }
}
