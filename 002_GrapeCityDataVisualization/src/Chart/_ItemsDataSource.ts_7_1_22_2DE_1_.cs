/*
 * Exposes a subset of an items data source, chosen by a list of indexes. Its length is the index
 * count, and _getItems returns the source's items at those indexes in index-list order, repeating
 * any duplicated index.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsDataSlices : IDataSlices
    {
        public _ItemsDataSource _itemsDataSource { get; private set; }

        public List<Int32> _indexes { get; private set; }

        public _ItemsDataSlices(_ItemsDataSource dataSource, List<Int32> indexes)
        {
            this._itemsDataSource = dataSource;
            this._indexes = indexes;
        }

        public IDataSource _getDataSource()
        {
            return this._itemsDataSource;
        }

        public Double _getLength()
        {
            return this._indexes.Count;
        }

        public List<object> _getItems()
        {
            return this._indexes.map(index => ArrayExtension.get<object>(this._itemsDataSource._items, index));
        }
    }

}
