/*
 * Callback invoked with each item during a traversal.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void ITraverseCallback<TItem>(TItem item);
}
