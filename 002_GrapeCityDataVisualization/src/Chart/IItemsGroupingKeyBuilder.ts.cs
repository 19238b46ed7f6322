/*
 * Computes the grouping key of type TKey for an untyped item.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IItemsGroupingKeyBuilder<TKey>
    {
        TKey _buildGroupingKey(object item);
    }
}
