/*
 * Cartesian coordinate system view that reports a layout type. It can visit its horizontal and
 * vertical line axis views separately, each time with a callback and a shared traversal context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IXyCartesianCoordinateSystemView : ICartesianCoordinateSystemView
    {
        string _getLayoutType();
        void _traverseHorizontalAxisView<TContext>(
            ITraverseCallbackWithContext<ILineAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext;
        void _traverseVerticalAxisView<TContext>(
            ITraverseCallbackWithContext<ILineAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext;
    }
}
