/*
 * Cartesian coordinate system view with radial axes. It can visit its ray axis views and its
 * circle axis views separately, each time with a callback and a context that the caller supplies,
 * and it also traverses axis views in general.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialCartesianCoordinateSystemView : ICartesianCoordinateSystemView, IWithAxisViewTraversal
    {
        void _traverseRayAxisView<TContext>(ITraverseCallbackWithContext<IRadialAxisView, TContext> callback, TContext context)
           where TContext : class, ITraverseContext;

        void _traverseCircleAxisView<TContext>(ITraverseCallbackWithContext<IRadialAxisView, TContext> callback, TContext context)
           where TContext : class, ITraverseContext;
    }
}
