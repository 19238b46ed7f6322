/*
 * Keeps one shared registry of data-source builders, seeded with the default items builder, and
 * asks those builders in turn to turn a data option or data slices into a data source. The static
 * accessor creates the registry lazily on its first call and returns the same instance afterwards.
 * Both build methods walk the builders that _objects yields for the given plugin options and
 * return the first non-null data source, or null when no builder produces one.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    //_DataSourceBuilderCollection
    public class _BuildInDataSourceBuilderCollection: _BuildInObjectCollection<IDataSourceBuilder> {
        /// <summary>
        /// Lazily created shared instance; stays null until the first call to
        /// _defaultBuildInDataSourceBuilders.
        /// </summary>
        private static _BuildInDataSourceBuilderCollection _buildInBuilders2;
        /// <summary>
        /// Plugin type key handed to the base collection when the default registry is made.
        /// </summary>
        public const string _pluginType = "DataSource";
        //_defaultBuildInDataSourceBuilders
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInDataSourceBuilderCollection _defaultBuildInDataSourceBuilders() {
            // The Synchronized attribute lets only one thread at a time run this
            // check-then-create, so a single instance is stored and reused.
            if (!(_buildInBuilders2 != null)) {
                _buildInBuilders2 = new _BuildInDataSourceBuilderCollection(new List<IDataSourceBuilder>() {            
                    _ItemsDataSourceBuilder._defaultDataSourceBuilder,
                }, _pluginType);
            }
            return _buildInBuilders2;
        }

        //_BuildInDataSourceBuilderCollection
        public _BuildInDataSourceBuilderCollection(
            List<IDataSourceBuilder> objects,
            string  type
        ): base(objects, type) {
        }

        //_convert
        protected override IDataSourceBuilder _convert(IPlugin plugin) {
            // Plugins that do not implement IDataSourceBuilder map to null.
            if (plugin is IDataSourceBuilder) {
                return plugin as IDataSourceBuilder;
            }
            return null;
        }

        //_buildDataSource
        public IDataSource _buildDataSource(
            IDataOption dataOption,
            List<IConfigPluginOption> options,
            PluginCollection pluginCollection = null
        ) {
            foreach (var item in _objects(options, pluginCollection)) {
                 // The order from _objects decides precedence: the first builder returning
                 // non-null wins and later builders are not called.
                 var dataSource = item.item._buildDataSource(dataOption, pluginCollection);
                 if (dataSource != null) {
                     return dataSource;
                 }
            }
            return null;
        }
        
        // _buildDataSourceWithSlices
        public IDataSource _buildDataSourceWithSlices(
            IDataSlices daraSlices,
            List<IConfigPluginOption > options,
            PluginCollection pluginCollection = null
        ) {
            foreach (var item in _objects(options, pluginCollection)) {
                 // Only the slices reach each builder here; pluginCollection is used only to pick
                 // which builders are asked.
                 var dataSource = item.item._buildDataSourceWithSlices(daraSlices);
                 if (dataSource != null) {
                     return dataSource;
                 }
            }
            return null;
        }
    }
}
