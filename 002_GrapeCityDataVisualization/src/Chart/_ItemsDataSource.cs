/*
 * Holds a parsed item list together with its schema, the definition passed in, and a list of item
 * positions that selects which items this source covers. Several sources can share one item list
 * and differ only in their indexes: _buildDataSlices passes a slice of the indexes to
 * _ItemsDataSlices, and the definition can build a new source from that slice.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsDataSource : IItemsDataSource, IDataSource, IItemDataSourceWithDataItemIndex
    {
        readonly IDataSourceDefinition _definition;

        private List<int> _itemIndexes_ = null;
        private List<object> _items_ = null;
        private IDataSchema _schema_ = null;

        public _ItemsDataSource(IDataSourceDefinition definition, IDataSchema schema, List<object> items, List<int> indexes)
        {
            this._definition = definition;

            this._schema = schema;
            this._items = items;
            // This must follow the assignment of _items, because a null index list is filled from
            // the items.
            this._reIndexes(indexes);
        }

        public List<object> _items
        {
            get
            {
                return _items_;
            }
            private set
            {
                _items_ = value;
            }
        }

        public List<int> _getIndexes()
        {
            return _itemIndexes_;
        }

        public void _reIndexes(List<int> indexes)
        {
            if (indexes == null)
            {
                // With no explicit indexes, each item is selected by its position, so three items
                // give the indexes 0, 1 and 2.
                this._itemIndexes_ = _items.map<int, object>((a, b) => b);
            }
            else
            {
                this._itemIndexes_ = indexes;
            }
        }

        public IDataSchema _schema
        {
            get
            {
                return _schema_;
            }
            private set
            {
                _schema_ = value;
            }
        }

        public IDataSourceDefinition _getDataSourceDefinition()
        {
            return _definition;
        }

        public IDataSlices _buildDataSlices(int? start = null, int? end = null)
        {
            // Two non-negative bounds slice between them. A null or negative end with a
            // non-negative start slices from start onward, so start 2 keeps positions 2 and later.
            // Any other combination passes the whole index list.
            if (start != null && end != null && 0 <= start && 0 <= end)
            {
                return new _ItemsDataSlices(this, _itemIndexes_.slice(start.Value, end.Value));
            }
            if (start != null && 0 <= start)
            {
                return new _ItemsDataSlices(this, _itemIndexes_.slice(start.Value));
            }
            return new _ItemsDataSlices(this, _itemIndexes_.slice());
        }
    }
}
