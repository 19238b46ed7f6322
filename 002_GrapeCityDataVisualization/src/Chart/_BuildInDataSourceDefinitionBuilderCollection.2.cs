/*
 * Keeps one shared, lazily created collection of data source definition builders and asks them in
 * turn for a definition. The first builder that returns a non-null definition decides the result;
 * null means none applied, and the caller then falls back to its own default.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInDataSourceDefinitionBuilderCollection : _BuildInObjectCollection<IDataSourceDefinitionBuilder>
    {
        static _BuildInDataSourceDefinitionBuilderCollection _builtInDataSourceDefinitionBuilders;

        public const string _pluginType = "DataSource";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one shared instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInDataSourceDefinitionBuilderCollection _buildInDataSourceDefinitionBuilders()
        {
            if (_builtInDataSourceDefinitionBuilders == null)
            {
                // Starts with an empty builder list and the type string "buildin".
                _builtInDataSourceDefinitionBuilders = new _BuildInDataSourceDefinitionBuilderCollection(
                    new List<IDataSourceDefinitionBuilder>(),
                    "buildin");
            }

            return _builtInDataSourceDefinitionBuilders;
        }

        public _BuildInDataSourceDefinitionBuilderCollection(List<IDataSourceDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Keeps only plugins that implement IDataSourceDefinitionBuilder; any other plugin gives
        /// null.
        /// </summary>
        protected override IDataSourceDefinitionBuilder _convert(IPlugin plugin)
        {
            return plugin is IDataSourceDefinitionBuilder ? (IDataSourceDefinitionBuilder)plugin : null;
        }

        public IDataSourceDefinition _buildDataSourceDefinition(GrapeCity.DataVisualization.Options.IDataOption dataOption,
            List<GrapeCity.DataVisualization.Options.IConfigPluginOption> options,
            PluginCollection pluginCollection = null)
        {
            // Builders are tried in the order _objects yields them, so an earlier builder takes
            // precedence over later ones.
            foreach (var obj in _objects(options, pluginCollection))
            {
                var definition = obj.item._buildDataSourceDefinition(dataOption);
                if (definition != null)
                {
                    return definition;
                }
            }
            return null;
        }
    }
}
