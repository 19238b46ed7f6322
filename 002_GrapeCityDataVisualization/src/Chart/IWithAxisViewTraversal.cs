/*
 * Visits axis views with a callback and a shared traversal context that carries a cancel flag and
 * an index.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithAxisViewTraversal : IQueryInterface
    {
        void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext;
    }
}
