/*
 * Lazily created, process-wide collection of data source definition builders, registered under the
 * plugin type "DataSource". _buildDataSourceDefinition asks each builder yielded for the given
 * options and collection to build from the same data option. The first non-null definition is
 * returned.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInDataSourceDefinitionBuilderCollection : _BuildInObjectCollection<IDataSourceDefinitionBuilder>
    {
        private static _BuildInDataSourceDefinitionBuilderCollection _dataSourceDefinitionBuilders;

        public const string _pluginType = "DataSource";

        /// <summary>
        /// Synchronized locks the type for the static call, so the check-and-create is atomic and
        /// every caller gets the same collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInDataSourceDefinitionBuilderCollection _buildInDataSourceDefinitionBuilders()
        {
            if (_dataSourceDefinitionBuilders == null)
            {
                _dataSourceDefinitionBuilders = new _BuildInDataSourceDefinitionBuilderCollection(new List<IDataSourceDefinitionBuilder>(), _pluginType);
            }

            return _dataSourceDefinitionBuilders;
        }

        public _BuildInDataSourceDefinitionBuilderCollection(List<IDataSourceDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins of any other kind convert to null.
        /// </summary>
        protected override IDataSourceDefinitionBuilder _convert(IPlugin plugin)
        {
            return plugin is IDataSourceDefinitionBuilder v ? v : null;
        }

        /// <summary>
        /// Each builder receives dataOption unchanged, so builders earlier in the sequence take
        /// precedence. When pluginCollection is omitted it is null. The result is null if no
        /// builder produces a definition.
        /// </summary>
        public IDataSourceDefinition _buildDataSourceDefinition(IDataOption dataOption, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var buildInObject in _objects(options, pluginCollection))
            {
                var item = buildInObject.item;
                var dataSourceDefinition = item._buildDataSourceDefinition(dataOption);
                if (dataSourceDefinition != null)
                {
                    return dataSourceDefinition;
                }
            }
            return null;
        }
    }

}
