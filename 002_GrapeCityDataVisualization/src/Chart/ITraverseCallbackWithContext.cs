/*
 * Traversal callback that receives each item with a caller-supplied context object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void ITraverseCallbackWithContext<TItem, T>(TItem item, T context);
}
