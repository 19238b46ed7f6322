/*
 * Defines a callback that receives one item of a generic type during traversal.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void ITraverseCallback<TItem>(TItem item);
}
