/*
 * Builds item-based data sources and queries. _buildDataSource copies the option's values, derives
 * a schema from them with the stored date parser, and wraps both in an _ItemsDataSource. Sliced
 * sources reuse that schema and those items with an index subset, and _buildQuery pairs such a
 * source with the aggregator and the two filters given at construction.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsDataSourceDefinition : IDataSourceDefinition, IWithDateStringParser
    {

        private readonly IAggregator _aggregator;
        private readonly IFilter _categoryFilter;
        private readonly IFilter _valueFilter;
        private readonly IDateStringParser _dateStringParser;


        /// <summary>
        /// The option argument is not read here; each build call receives its own option instead.
        /// </summary>
        public _ItemsDataSourceDefinition(IDataOption option, IAggregator aggregator, IFilter categoryFilter, IFilter valueFilter, IDateStringParser dateStringParser)
        {
            _aggregator = aggregator;
            _categoryFilter = categoryFilter;
            _valueFilter = valueFilter;
            _dateStringParser = dateStringParser;
        }

        /// <summary>
        /// Shallow copy: each non-null item becomes a new dictionary with the same property names
        /// and values, so nested objects stay shared while top-level changes to the source items do
        /// not reach the copy. Null items are dropped, and a null list gives an empty one.
        /// </summary>
        private List<object> copyDataArray(IList<object> _data)
        {
            if (_data == null)
            {
                return new List<object>{
            };
            }

            var items = new List<object> { };
            foreach (var dict in _data)
            {
                if (dict != null)
                {
                    var item = new Dictionary<string, object>();
                    foreach (var name in _Utility._getPropertyNames(dict))
                    {
                        item.set(name, _Utility._getPropertyValue(dict, name));
                    }

                    items.push(item);
                }
            }

            return items;
        }

        public IDataSource _buildDataSource(IDataOption dataOption)
        {
            var dataSchemaBuilder = new _DataSchemaBuilder();
            var items = copyDataArray(dataOption.values);
            var schema = dataSchemaBuilder._buildDataSchema(dataOption.name, items, _dateStringParser);
            return new _ItemsDataSource(this, schema, items);
        }

        public IDataSource _buildDataSourceWithSlices(IDataSlices dataSlices)
        {
            // Only _ItemsDataSlices are supported; any other kind of slices yields null.
            if (dataSlices is _ItemsDataSlices)
            {
                return new _ItemsDataSource(this, (dataSlices as _ItemsDataSlices)._itemsDataSource._schema, (dataSlices as _ItemsDataSlices)._itemsDataSource._items, (dataSlices as _ItemsDataSlices)._indexes);
            }
            return null;
        }

        public IQuery _buildQuery(IDataSource dataSource)
        {
            if (dataSource is _ItemsDataSource)
            {
                return new _ItemsQuery(dataSource as _ItemsDataSource, _aggregator, _categoryFilter, _valueFilter);
            }
            return null;
        }

        public IDateStringParser _getDateStringParser()
        {
            return _dateStringParser;
        }
    }
}
