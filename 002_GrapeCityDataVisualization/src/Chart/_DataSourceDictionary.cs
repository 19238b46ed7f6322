/*
 * Registers data sources by schema name and chooses one as the default, so a lookup by name or
 * with no name always returns a source. Sources come in through _add, which fills the name map,
 * the ordered list and the default. _getDataSource then reads them, and for a missing name it
 * builds an empty items data source. The plugin object builder and plugin collection are only
 * stored and exposed.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataSourceDictionary : IDataSourceDictionaryWithDefaultDataSource
    {
        /// <summary>
        /// Set by _add, where an unnamed source takes precedence over a named one.
        /// </summary>
        private IDataSource _defaultDataSource;
        /// <summary>
        /// Holds only the first source added under each name.
        /// </summary>
        private Dictionary<string, IDataSource> _dataSourceDictionary;
        /// <summary>
        /// Every added source in insertion order, including duplicates and unnamed ones;
        /// _getDataSources returns this list itself.
        /// </summary>
        private List<IDataSource> _dataSources;

        private IPluginObjectBuilder _pluginObjectBuilderField;
        private PluginCollection _pluginCollectionField;

        public _DataSourceDictionary(IPluginObjectBuilder pluginObjectBuilder, PluginCollection pluginCollection)
        {
            _dataSourceDictionary = new Dictionary<string, IDataSource>();
            _dataSources = new List<IDataSource>();

            _pluginObjectBuilder = pluginObjectBuilder;
            _pluginCollection = pluginCollection;
        }

        public IPluginObjectBuilder _pluginObjectBuilder
        {
            get
            {
                return this._pluginObjectBuilderField;
            }
            private set
            {
                this._pluginObjectBuilderField = value;
            }
        }
        public PluginCollection _pluginCollection
        {
            get
            {
                return this._pluginCollectionField;
            }
            private set
            {
                this._pluginCollectionField = value;
            }
        }

        /// <summary>
        /// Each call builds a new definition, which backs the empty fallback sources returned by
        /// _getDataSource.
        /// </summary>
        private IDataSourceDefinition _defaultDataSourceDefinition()
        {
            return new _ItemsDataSourceDefinition(
                _OptionFactory._buildEmptyDataOption(),
                new _DefaultAggregator(),
                new _ExcludeNullsFilter(),
                new _ExcludeNullsFilter(),
                new _DateStringParser(new List<string>())
            );
        }

        public IDataSource _getDefaultDataSource()
        {
            return this._defaultDataSource;
        }

        public List<IDataSource> _getDataSources()
        {
            return this._dataSources;
        }

        /// <summary>
        /// A null or whitespace name gives the default source, and an unknown name gives a new
        /// empty source. Each fallback builds a separate empty source, so two fallback results are
        /// different objects.
        /// </summary>
        public IDataSource _getDataSource(string name)
        {
            if (name == null || _Utility._isNullOrWhiteSpace(name))
            {
                if (this._defaultDataSource == null)
                {
                    return new _ItemsDataSource(this._defaultDataSourceDefinition(), new _DataSchemaBuilder()._buildEmptyDataSchema(), new List<object> { }, null);
                }
                return this._defaultDataSource;
            }

            // A lookup that yields null counts as a missing name.
            if (DictionaryExtension.get<string, IDataSource>(this._dataSourceDictionary, name) == null)
            {
                return new _ItemsDataSource(this._defaultDataSourceDefinition(), new _DataSchemaBuilder()._buildEmptyDataSchema(), new List<object> { }, null);
            }

            return DictionaryExtension.get<string, IDataSource>(this._dataSourceDictionary, name);
        }

        /// <summary>
        /// Trace: adding "sales" makes it the default and maps it. An unnamed A then replaces it as
        /// default because the current default has a name, and a later unnamed B leaves A in place.
        /// "costs" is mapped but the default stays A, and a second "sales" is not mapped. All five
        /// sources still go into the list.
        /// </summary>
        public void _add(IDataSource dataSource)
        {
            // The source must be non-null and have a schema, because its name is read here.
            string name = dataSource._schema._name;

            if (name != null && !_Utility._isNullOrWhiteSpace(name))
            {
                if (DictionaryExtension.get<string, IDataSource>(this._dataSourceDictionary, name) == null)
                {
                    if (this._defaultDataSource == null)
                    {
                        this._defaultDataSource = dataSource;
                    }
                    this._dataSourceDictionary[name] = dataSource;
                }

            }
            else
            {
                // An unnamed source becomes the default when there is none yet or the current
                // default is named. From then on the first unnamed source stays the default,
                // because named sources only fill an empty default.
                if (this._defaultDataSource == null || !_Utility._isNullOrWhiteSpace(this._defaultDataSource._schema._name))
                {
                    this._defaultDataSource = dataSource;
                }
            }


            // Pushed even when the name was already taken.
            ArrayExtension.push<IDataSource>(this._dataSources, dataSource);
        }
    }
}
