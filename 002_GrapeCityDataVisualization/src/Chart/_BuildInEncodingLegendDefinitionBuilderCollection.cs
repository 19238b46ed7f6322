/*
 * Keeps the registry of encoding-legend-definition builders and resolves a legend definition for a
 * plot's encoding. _findEncodingLegendDefinition passes the plot definition, the encoding option
 * and each builder's own plugin option to the builders, in the order _objects yields them. It
 * returns the first non-null result, or null when no builder applies. The shared instance is
 * created lazily under a lock, starts empty, and is tagged with the "LegendDefinitionBuilder"
 * plugin type.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _BuildInEncodingLegendDefinitionBuilders
    /// </summary>
    public class _BuildInEncodingLegendDefinitionBuilderCollection : _BuildInObjectCollection<IEncodingLegendDefinitionBuilder>
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until the first call to
        /// _buildInEncodingLegendDefinitionBuilders.
        /// </summary>
        private static _BuildInEncodingLegendDefinitionBuilderCollection __buildInEncodingLegendDefinitionBuildersInstance;

        /// <summary>
        /// _pluginType
        /// </summary>
        public const string _pluginType = "LegendDefinitionBuilder";

        /// <summary>
        /// _defaultBuildInEncodingLegendDefinitionBuilders
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInEncodingLegendDefinitionBuilderCollection _buildInEncodingLegendDefinitionBuilders()
        {
            // The method is synchronized, so two threads cannot both see null and create separate
            // instances.
            if (__buildInEncodingLegendDefinitionBuildersInstance == null)
            {
                __buildInEncodingLegendDefinitionBuildersInstance
                    = new _BuildInEncodingLegendDefinitionBuilderCollection(new List<IEncodingLegendDefinitionBuilder>(), _pluginType);
            }

            return __buildInEncodingLegendDefinitionBuildersInstance;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="objects"></param>
        /// <param name="type"></param>
        public _BuildInEncodingLegendDefinitionBuilderCollection(List<IEncodingLegendDefinitionBuilder> objects, string type) : base(objects, type) { }

        /// <summary>
        /// _convert
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        protected override IEncodingLegendDefinitionBuilder _convert(IPlugin plugin)
        {
            // Only plugins that implement the builder interface are accepted; anything else
            // converts to null.
            if (plugin is IEncodingLegendDefinitionBuilder)
            {
                return plugin as IEncodingLegendDefinitionBuilder;
            }

            return null;
        }

        /// <summary>
        /// _findEncodingLegendDefinition
        /// </summary>
        /// <param name="plotDefinition"></param>
        /// <param name="encodingOption"></param>
        /// <param name="pluginOptions"></param>
        /// <param name="pluginCollection"></param>
        /// <returns></returns>
        public IEncodingLegendDefinition _findEncodingLegendDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IEncodingOption encodingOption, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            // Each entry pairs a builder with its plugin option, and that option is forwarded so
            // the builder gets its own configuration.
            foreach (var builderItem in _objects(pluginOptions, pluginCollection))
            {
                var legendDefinition = builderItem.item._buildLegendDefinition(plotDefinition, encodingOption, builderItem.option);
                if (legendDefinition != null)
                {
                    return legendDefinition;
                }
            }

            // There is no fallback here, unlike the adorner collection: null means no builder
            // produced a definition for this encoding.
            return null;
        }
    }
}
