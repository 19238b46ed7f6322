/*
 * Keeps one shared collection of data label definition builders, taken from plugins of type
 * "DataLabelPlugin", and asks them to produce label definitions for a plot. One method returns the
 * first definition any builder produces for a text option. The other two gather overlay
 * definitions, either from builders that declare themselves overlay builders or by offering every
 * text option to every builder. Both overlay methods keep at most one definition per scope string,
 * the first one found in iteration order.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInDataLabelDefinitionBuilderCollection : _BuildInObjectCollection<IDataLabelDefinitionBuilder>
    {
        private static _BuildInDataLabelDefinitionBuilderCollection _instance;
        // Interface name a builder answers to in queryInterface when its labels are data label overlays.
        private const string _OptionName_IsDataLabelOverlayDataLabelDefinitionBuilder = "IsDataLabelOverlayDataLabelDefinitionBuilder";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one instance, and each later call returns that same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInDataLabelDefinitionBuilderCollection _builders()
        {
            if (_instance == null)
            {
                _instance = new _BuildInDataLabelDefinitionBuilderCollection(new List<IDataLabelDefinitionBuilder>(), _pluginType);
            }
            return _instance;
        }

        public _BuildInDataLabelDefinitionBuilderCollection(List<IDataLabelDefinitionBuilder> objects, string type)
            : base(objects, type) {
        }

        public const string _pluginType = "DataLabelPlugin";

        /// <summary>
        /// Plugins that are not IDataLabelDefinitionBuilder come back as null from the as-cast.
        /// </summary>
        protected override IDataLabelDefinitionBuilder _convert(IPlugin plugin)
        {
            return plugin as IDataLabelDefinitionBuilder;
        }

        public IDataLabelDefinition _findDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            // Builders are tried in the order _objects yields them, and the first non-null
            // definition is returned; if none builds one, the result is null.
            foreach (var item in _objects(pluginOptions, pluginCollection))
            {
                var label = item.item._buildDataLabelDefinition(plotDefinition, option, item.option);
                if (label != null)
                {
                    return label;
                }
            }
            return null;
        }

        public List<IDataLabelDefinition> _dataLabelOverlayDefinitionsByPlugin(IPlotDefinition plotDefinition, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            var dataLabelOverlayDefinitions = new List<IDataLabelDefinition>();
            var definedOverlaies = new List<string>();

            foreach (var item in _objects(pluginOptions, pluginCollection))
            {
                // Only builders whose queryInterface answers to the overlay name take part, and
                // they are called with a null text option.
                var isDataLabelOverlayDataLabelDefinitionBuilder = item.item.queryInterface(_OptionName_IsDataLabelOverlayDataLabelDefinitionBuilder) != null;
                if (isDataLabelOverlayDataLabelDefinitionBuilder)
                {
                    var label = item.item._buildDataLabelDefinition(plotDefinition, null, item.option);
                    if (label != null)
                    {
                        var scope = label._getDataLabelOption().scope;
                        // A scope already taken skips this label, so if two overlay builders both
                        // yield scope "x", only the first builder's label is kept.
                        if (definedOverlaies.indexOf(scope) != -1)
                        {
                            continue;
                        }

                        dataLabelOverlayDefinitions.push(label);
                        definedOverlaies.push(scope);
                    }
                }
            }
            return dataLabelOverlayDefinitions;
        }

        public List<IDataLabelDefinition> _dataLabelOverlayDefinitionsByText(IPlotDefinition plotDefinition, List<IPlotConfigTextOption> textOptions, PluginCollection pluginCollection = null)
        {
            var dataLabelOverlayDefinitions = new List<IDataLabelDefinition>();
            var definedOverlaies = new List<string>();

            foreach (var item in _objects(null, pluginCollection))
            {
                // Every builder is offered every text option; the continue below only moves on to
                // the next option, so one builder can add labels for several scopes.
                foreach(var option in textOptions) 
                {
                    var label = item.item._buildDataLabelDefinition(plotDefinition, option, item.option);
                    if (label != null)
                    {
                        var scope = label._getDataLabelOption().scope;
                        if (definedOverlaies.indexOf(scope) != -1)
                        {
                            continue;
                        }

                        dataLabelOverlayDefinitions.push(label);
                        definedOverlaies.push(scope);
                    }
                }
            }
            return dataLabelOverlayDefinitions;
        }
    }
}
