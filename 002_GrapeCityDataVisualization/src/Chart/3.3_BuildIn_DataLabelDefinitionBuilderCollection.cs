/*
 * Keeps one shared registry of data label definition builders, gathered from plugins of type
 * "DataLabelPlugin", and asks those builders for label definitions. _convert narrows registered
 * plugins down to builders. Each query method walks the builders that the base class's _objects
 * returns for the given plugin options or collection, and calls _buildDataLabelDefinition on each.
 * One query returns the first definition any builder yields. The other two collect only
 * definitions whose option scope is Overlay.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInDataLabelDefinitionBuilderCollection: _BuildInObjectCollection<IDataLabelDefinitionBuilder>
    {
        /// <summary>
        /// Shared instance created lazily by _builders; it stays null until the first call.
        /// </summary>
        private static _BuildInDataLabelDefinitionBuilderCollection _instance = null;

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "property must")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInDataLabelDefinitionBuilderCollection _builders()
        {
            if (_instance == null)
            {
                _instance = new _BuildInDataLabelDefinitionBuilderCollection(new List<IDataLabelDefinitionBuilder>(), _pluginType);
            }

            return _instance;
        }

        public const string _pluginType = "DataLabelPlugin";

        public _BuildInDataLabelDefinitionBuilderCollection(List<IDataLabelDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins that do not implement IDataLabelDefinitionBuilder map to null.
        /// </summary>
        protected override IDataLabelDefinitionBuilder _convert(IPlugin plugin)
        {
            if(plugin is IDataLabelDefinitionBuilder)
            {
                return plugin as IDataLabelDefinitionBuilder;
            }
            return null;
        }

        /// <summary>
        /// Builder order decides priority: the first non-null definition is returned and later
        /// builders are not asked. Returns null when no builder yields a definition, including when
        /// there are no builders at all.
        /// </summary>
        public IDataLabelDefinition? _findDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption? option, List<IConfigPluginOption> pluginOptions, PluginCollection? pluginCollection = null)
        {

            foreach (var dataLabelDefinitionBuilderInfo in _objects(pluginOptions, pluginCollection))
            {
                var dataLabelDefinition = dataLabelDefinitionBuilderInfo.item._buildDataLabelDefinition(plotDefinition, option, dataLabelDefinitionBuilderInfo.option);
                if(dataLabelDefinition != null)
                {
                    return dataLabelDefinition;
                }
            }

            return null;
        }

        public List<IDataLabelDefinition> _dataLabelOverlayDefinitionsByPlugin(IPlotDefinition plotDefinition, List<IConfigPluginOption> pluginOptions, PluginCollection? pluginCollection = null)
        {
            var dataLabelOverlayDefinitions = new List<IDataLabelDefinition>();
            var scopes = new List<string>();

            foreach (var dataLabelDefinitionBuilderInfo in _objects(pluginOptions, pluginCollection))
            {
                // Only builders that answer the _DIInteractivity interface query are asked. No
                // text option is passed to them, only the builder's own plugin option.
                if (dataLabelDefinitionBuilderInfo.item.queryInterface(_DIInteractivity._type) != null)
                {
                    var dataLabelDefinition = dataLabelDefinitionBuilderInfo.item._buildDataLabelDefinition(plotDefinition, null, dataLabelDefinitionBuilderInfo.option);
                    if (dataLabelDefinition != null)
                    {
                        var scope = dataLabelDefinition._getDataLabelOption().scope;

                        // Only Overlay-scope definitions go into the result; a definition with any
                        // other scope, PointOverlay included, is left out.
                        if (scope == _Constants.labelScope.Overlay)
                        {
                            dataLabelOverlayDefinitions.push(dataLabelDefinition);
                        }
                        else if (scope == _Constants.labelScope.PointOverlay)
                        {
                            if (scopes.indexOf(scope) == -1)
                            {
                                scopes.push(scope);
                            }
                        }
                    }
                }
            }
            return dataLabelOverlayDefinitions;
        }

        public List<IDataLabelDefinition> _dataLabelOverlayDefinitionsByText(IPlotDefinition plotDefinition, List<IPlotConfigTextOption> textOptions, PluginCollection? pluginCollection = null)
        {
            var dataLabelOverlayDefinitions = new List<IDataLabelDefinition>();
            var scopes = new List<string>();

            // No plugin options are passed here. Each builder is tried against each text option,
            // so one builder can add several definitions: with 2 builders and 3 text options there
            // are 6 build calls and up to 6 results.
            foreach (var dataLabelDefinitionBuilderInfo in _objects(null, pluginCollection))
            {
                foreach (var textOption in textOptions)
                {
                    var dataLabelDefinition = dataLabelDefinitionBuilderInfo.item._buildDataLabelDefinition(plotDefinition, textOption, dataLabelDefinitionBuilderInfo.option);

                    if (dataLabelDefinition != null)
                    {
                        var scope = dataLabelDefinition._getDataLabelOption().scope;

                        if (scope == _Constants.labelScope.Overlay)
                        {
                            dataLabelOverlayDefinitions.push(dataLabelDefinition);
                        }
                        else if (scope == _Constants.labelScope.PointOverlay)
                        {
                            if (scopes.indexOf(scope) == -1)
                            {
                                scopes.push(scope);
                            }
                        }
                    }
                }
            }
            return dataLabelOverlayDefinitions;
        }

    }
}
