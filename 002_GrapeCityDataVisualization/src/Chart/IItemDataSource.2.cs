/*
 * Declares a data source backed by a list of plain objects with item index support, and data
 * slices that expose such a source.
 */
using System.Collections.Generic;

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
}
