/*
 * Group keyed by a value of type TKey.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGrouping<TKey>
    {
        TKey key { get; }
    }
}
