/*
 * Keeps the data sources for a chart by name, along with one default and the full list in
 * insertion order. _add decides the default and the name entries, and _getDataSource reads them,
 * falling back to an empty data source rather than null.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataSourceDictionary : IDataSourceDictionaryWithDefaultDataSource
    {
        private IDataSource _defaultDataSource = null;
        private readonly Dictionary<string, IDataSource> _dic = new Dictionary<string, IDataSource>();
        private readonly List<IDataSource> _dataSources = new List<IDataSource>();

        public IDataSource _getDefaultDataSource()
        {
            return _defaultDataSource;
        }

        public List<IDataSource> _getDataSources()
        {
            return _dataSources;
        }

        public IDataSource _getDataSource(string name)
        {
            // A null or blank name asks for the default source.
            if (name == null || _Utility._isNullOrWhiteSpace(name))
            {
                if (_defaultDataSource == null)
                {
                    // A new empty source is built on each call, so callers can use the result
                    // without null checks.
                    return new _ItemsDataSource(new List<object>(), null, new _DataSchemaBuilder()._buildEmptyDataSchema());
                }
                return _defaultDataSource;
            }
            if (_dic.get(name) == null)
            {
                return new _ItemsDataSource(new List<object>(), null, new _DataSchemaBuilder()._buildEmptyDataSchema());
            }
            return _dic.get(name);
        }

        public void _add(IDataSource dataSource)
        {
            var name = dataSource._schema._name;
            if (name == null || _Utility._isNullOrWhiteSpace(name))
            {
                // An unnamed source replaces a named default but not an earlier unnamed one; e.g.
                // adding named "A", then unnamed U, then unnamed V leaves U as the default.
                if (_defaultDataSource == null || !_Utility._isNullOrWhiteSpace(_defaultDataSource._schema._name))
                {
                    _defaultDataSource = dataSource;
                }
            }
            else
            {
                // A second source with an already used name is not registered under that name, but
                // it still goes into the list below.
                if (_dic.get(name) == null)
                {
                    // The first named source becomes the default only while no default exists.
                    if (_defaultDataSource == null)
                    {
                        _defaultDataSource = dataSource;
                    }

                    _dic.set(name, dataSource);
                }
            }

            _dataSources.push(dataSource);
        }
    }
}
