/*
 * Holds items, a list of positions into them and a schema, and hands out slices of those positions
 * as _ItemsDataSlices. _reIndexes sets the positions and uses every item in order when given null.
 * _length counts positions, not items, so a re-indexed source can be shorter than _items. The
 * constructor sets _items before _reIndexes because the default positions are built from it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    public class _ItemsDataSource : IDataSourceWithDataItemIndex
    {
        public List<object> _items { get; private set; }
        public List<int> __indexes { get; set; }
        public _ItemsDataSource(List<object> items, List<int> indexes, IDataSchema schema)
        {
            _items = items;
            _schema = schema;
            _reIndexes(indexes);
        }

        public IDataSource _dataSource => this;
        public double _length => __indexes.Count;

        public List<int> _indexes => __indexes;

        public void _reIndexes(List<int> indexes)
        {
            if (indexes == null)
            {
                // null or undefined
                __indexes = _items.map((v,i)=>i);
            }
            else
            {
                __indexes = indexes;
            }
        }


        public IDataSlices _buildDataSlices(int? start = null, int? end = null)
        {
            // Only non-negative bounds are used. With start 2 and end -1 the second branch slices
            // from 2 to the end, and with start -1 the whole list is copied.
            if (start != null && end != null && start.Value >= 0 && end.Value >= 0)
            {
                return new _ItemsDataSlices(this, __indexes.slice<int>(start.Value, end.Value));
            }
            if (start != null && start.Value >= 0)
            {
                return new _ItemsDataSlices(this, __indexes.slice<int>(start.Value));
            }
            return new _ItemsDataSlices(this, __indexes.slice<int>());
        }

        public IDataSchema _schema { get; private set; }
    }
}
