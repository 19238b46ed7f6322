/*
 * Radial coordinate system view that walks its ray axes and its circle axes in separate
 * traversals; each passes IRadialAxisView items to a callback with a caller-supplied context
 * constrained to ITraverseContext.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialCartesianCoordinateSystemView : 
        ICartesianCoordinateSystemView, 
        ICoordinateSystemView,
        IView, IQueryInterface, IIdentityView, IRectangleLayoutView, IDisposable, IModel, 
        IWithAxisViewTraversal
    {
        void _traverseRayAxisView<TContext>(ITraverseCallbackWithContext<IRadialAxisView, TContext> callback, TContext context)
            where TContext : ITraverseContext;

        void _traverseCircleAxisView<TContext>(ITraverseCallbackWithContext<IRadialAxisView, TContext> callback, TContext context)
            where TContext : ITraverseContext;
    }
}
