/*
 * Turns the option's values into dictionaries of property name to value, builds a schema from
 * them, and wraps both in an _ItemsDataSource with no index list, so that every item is visible.
 * One shared instance is kept in _defaultDataSourceBuilder. _buildDataSourceWithSlices builds a
 * new source that reuses the sliced source's definition, schema and items but takes only the
 * slice's indexes. It returns null for slices of any other type.
 */
using dt = dq;
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _ItemsDataSourceBuilder : IDataSourceBuilder
    {
        public static readonly _ItemsDataSourceBuilder _defaultDataSourceBuilder = new _ItemsDataSourceBuilder();

        private List<object> _simpleItemsToDictionaryItems(List<object> _items)
        {
            if (_items == null) return new List<object> { };
            var items = new List<object>();
            foreach( var item in _items)
            {
                // Null entries are dropped, so positions can shift: an input of [a, null, b]
                // yields two dictionaries, and b moves to position 1.
                if (item != null)
                {
                    var dic = new Dictionary<string, object>();
                    foreach (var n in _Utility._getPropertyNames(item,true))
                    {
                        dic.set(n, _Utility._getPropertyValue(item, n));
                    }
                    items.push(dic);
                }

            }
            return items;
        }
            
        public IDataSource _buildDataSource(IDataOption dataOption, PluginCollection pluginCollection)
        {
            var schemaBuiler = new _DataSchemaBuilder();
            var items = _simpleItemsToDictionaryItems(dataOption.values);
            var schema = schemaBuiler._buildDataSchema(items, dataOption, pluginCollection);
            return new _ItemsDataSource(null, schema, items, null);
        }

        public IDataSource _buildDataSourceWithSlices(IDataSlices dataSlices)
        {
            if(dataSlices is _ItemsDataSlices)
            {
                return new _ItemsDataSource((dataSlices as _ItemsDataSlices)._itemsDataSource._getDataSourceDefinition(), (dataSlices as _ItemsDataSlices)._itemsDataSource._schema, (dataSlices as _ItemsDataSlices)._itemsDataSource._items, (dataSlices as _ItemsDataSlices)._indexes);
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Returns this builder only for the one interface name it answers to, and null for any
            // other name.
            if(name==dt.j("",60406))
            {
                return this;
            }
            return null;
        }
    }
}
