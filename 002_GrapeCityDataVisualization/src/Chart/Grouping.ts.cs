/*
 * Declares a generic grouping contract whose only member is its key of type TKey.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGrouping<TKey>
    {
        TKey key { get; }
    }
}
