/*
 * A data source built on a list of items exposes its raw objects and its item indexes. Data slices
 * refer back to that source, and a generic builder maps each item to a grouping key of type TKey.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IItemsDataSlices : IDataSlices
    {
        IItemsDataSource _itemsDataSource { get; }
        
    }

    public interface IItemsDataSource : IDataSource, IItemDataSourceWithDataItemIndex
    {
        List<object> _items { get; }
    }
    public interface IItemsGroupingKeyBuilder<TKey>
    {
        TKey _buildGroupingKey(object item);
    }
}
