/*
 * Keeps the built-in overlay definition builders as one shared instance under the plugin type
 * "Overlay". The instance is created lazily on first request with an empty builder list. _convert
 * keeps only plugins that are overlay definition builders. _overlayDefinition asks each builder
 * produced by the base collection in turn and returns the first definition built, so builder order
 * decides priority.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;
    public class _BuildInOverlayDefinitionBuilderCollection : _BuildInObjectCollection<IOverlayDefinitionBuilder>
    {
        public const string _pluginType = "Overlay";

        private static _BuildInOverlayDefinitionBuilderCollection _instance;

        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads cannot both see a null
        /// _instance and create two collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInOverlayDefinitionBuilderCollection _builders()
        {
            if (_instance == null)
            {
                _instance = new _BuildInOverlayDefinitionBuilderCollection(
                    objects: new List<IOverlayDefinitionBuilder>(),
                    type: _pluginType
                );
            }

            return _instance;
        }

        /// <inheritdoc/>
        public _BuildInOverlayDefinitionBuilderCollection(List<IOverlayDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }
        /// <inheritdoc/>
        protected override IOverlayDefinitionBuilder _convert(IPlugin plugin)
        {
            // Plugins that are not overlay definition builders convert to null.
            if (plugin is IOverlayDefinitionBuilder)
            {
                return plugin as IOverlayDefinitionBuilder;
            }
            return null;
        }
        /// <inheritdoc/>
        public IOverlayDefinition _overlayDefinition(IPlotDefinition plotDefinition, IOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            // Each entry pairs a builder with its matching plugin option, which is passed on as
            // the builder's option.
            foreach (var definitionBuilder in this._objects(pluginOptions, pluginCollection))
            {
                var _definition = definitionBuilder.item._buildOverlayDefinition(plotDefinition, option, definitionBuilder.option);

                if (_definition != null)
                {
                    return _definition;
                }
            }

            // Null means no builder produced a definition, including when there are no builders.
            return null;
        }
    }
}
