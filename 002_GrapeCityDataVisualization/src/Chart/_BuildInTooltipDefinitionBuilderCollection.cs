using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Provides a collection of built-in resource plug-in representation of the builders.
    /// </summary>
    public class _BuildInTooltipDefinitionBuilderCollection : _BuildInObjectCollection<ITooltipDefinitionBuilder>
    {
        private static _BuildInTooltipDefinitionBuilderCollection instance = null;

        /// <summary>
        /// The parameter name that specifies the object. 
        /// </summary>
        public const string _pluginType = "Tooltip";

        /// <summary>
        /// Gets the object collection.
        /// </summary>
        /// <returns>The object collection.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInTooltipDefinitionBuilderCollection _buildInTooltipDefinitionBuilders()
        {
            if (instance == null)
            {
                instance = new _BuildInTooltipDefinitionBuilderCollection(new List<ITooltipDefinitionBuilder>(), _pluginType);
            }
            return instance;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GrapeCity.DataVisualization.Chart._BuildInTooltipDefinitionBuilderCollection"/> class.
        /// </summary>
        /// <param name="objects">The arranged plug-in collection.</param>
        /// <param name="type">The plug-in type.</param>
        public _BuildInTooltipDefinitionBuilderCollection(List<ITooltipDefinitionBuilder> objects, string type) : base(objects, type)
        {

        }

        /// <summary>
        /// Determines whether to convert plug-in to the required interface.
        /// </summary>
        /// <param name="plugin">The plug-in.</param>
        /// <returns>The plug-in converted to the required interface if the conversion succeeds; otherwise, <c>null</c>.</returns>
        protected override ITooltipDefinitionBuilder _convert(IPlugin plugin)
        {
            if (plugin is ITooltipDefinitionBuilder)
            {
                return plugin as ITooltipDefinitionBuilder;
            }
            return null;
        }

        /// <summary>
        /// Determines whether to find the tooltip definition collected.
        /// </summary>
        /// <param name="pluginOptions">The plug-in option that specifies the object.</param>
        /// <param name="pluginCollection">The plug-in collection.</param>
        /// <returns>The tooltip definition collected if the search succeeds; otherwise, <c>null</c>.</returns>
        public ITooltipDefinition _findTooltipDefinition(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            List<_BuildInObjectInfo<ITooltipDefinitionBuilder>> objects = this._objects(pluginOptions, pluginCollection);
            foreach (var buildinItem in objects)
            {
                var builder = buildinItem.item;
                var option = buildinItem.option;

                var tooltipDefinition = builder._buildTooltipDefinition(option);
                if (tooltipDefinition != null)
                {
                    return tooltipDefinition;
                }
            }
            return null;
        }
    }
}
