/*
 * Traversal callback that receives each item, its integer index and a context object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void ITraverseCallbackWithContextAndIndex<TItem, T>(TItem item, int index, T context);
}
