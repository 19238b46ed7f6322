/*
 * Holds the lazily created shared collection of legend layer definition builders, registered under
 * the plugin type string. Plugins are narrowed to builders by type. When a definition is
 * requested, the configured builders are asked in turn, and the first definition that is not null
 * is used. If none returns one, the built-in definition is the fallback, so a caller always
 * receives a definition.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendLayerDefinitionBuilderCollection : _BuildInObjectCollection<ILegendLayerDefinitionBuilder>
    {
        private static _BuildInLegendLayerDefinitionBuilderCollection s_m475__buildInLegendLayerDefinitionBuilders = null;

        public const string _pluginType = "LegendViewManagerModel";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls cannot
        /// create two instances of the shared collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendLayerDefinitionBuilderCollection _buildInLegendLayerDefinitionBuilders()
        {
            if (s_m475__buildInLegendLayerDefinitionBuilders == null)
            {
                // The shared instance starts with an empty list, so any builders must come from
                // the plugins that the base class resolves.
                s_m475__buildInLegendLayerDefinitionBuilders = new _BuildInLegendLayerDefinitionBuilderCollection(new List<ILegendLayerDefinitionBuilder>(), _pluginType);
            }

            return s_m475__buildInLegendLayerDefinitionBuilders;
        }

        public _BuildInLegendLayerDefinitionBuilderCollection(List<ILegendLayerDefinitionBuilder> objects, string type)
            : base(objects, type)
        {
        }

        /// <summary>
        /// Any plugin that does not implement the builder interface becomes null, which keeps it
        /// out of the lookup below.
        /// </summary>
        protected override ILegendLayerDefinitionBuilder _convert(IPlugin plugin)
        {
            if (plugin is ILegendLayerDefinitionBuilder)
            {
                return plugin as ILegendLayerDefinitionBuilder;
            }
            return null;
        }

        public ILegendLayerDefinition _legendLayerDefinition(List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            // Order matters: the first builder whose definition is not null wins, and the later
            // builders are never asked.
            foreach (var objectInfo in this._objects(options, pluginCollection))
            {
                ILegendLayerDefinition legendLayerDefinition = objectInfo.item._buildLegendLayerDefinition(objectInfo.option);
                if (legendLayerDefinition != null)
                {
                    return legendLayerDefinition;
                }
            }

            // Reached when there are no builders or when all of them return null, so the result is
            // never null.
            return new _BuildInLegendLayerDefinition();
        }
    }
}
