/*
 * Registry of layout definition builders registered under the "Layout" plugin type, with one
 * shared default instance. To build a layout it walks the builders chosen from the given plugin
 * options and the definition's plugin collection and returns the first non-null definition. If no
 * builder produces one, it falls back to a plain _PlotListLayoutDefinition over the same plot and
 * axis options.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLayoutDefinitionBuilderCollection : _BuildInObjectCollection<ILayoutDefinitionBuilder>
    {
        public const string _pluginType = "Layout";
        private static _BuildInLayoutDefinitionBuilderCollection _builder;
        public static _BuildInLayoutDefinitionBuilderCollection _defaultBuildInLayoutBuilders()
        {
            // Locking on the type object means concurrent first calls create only one shared
            // instance.
            lock (typeof(_BuildInLayoutDefinitionBuilderCollection))
            {
                if (_builder == null)
                {
                    _builder = new _BuildInLayoutDefinitionBuilderCollection(new List<ILayoutDefinitionBuilder>(), _pluginType);
                }
            }
            return _builder;
        }

        public _BuildInLayoutDefinitionBuilderCollection(List<ILayoutDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Returns null for a plugin that is not a layout definition builder.
        /// </summary>
        protected override ILayoutDefinitionBuilder _convert(IPlugin plugin)
        {
            if (plugin is ILayoutDefinitionBuilder)
            {
                return plugin as ILayoutDefinitionBuilder;
            }
            return null;
        }

        public ILayoutDefinition _layoutDefinition(ILayoutListDefinition definition, ILayoutEncodingOption option, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions, List<IConfigPluginOption> options)
        {
            // The order from _objects sets priority: the first builder that returns a definition
            // wins, and later builders are not asked.
            foreach (var pluginInfo in _objects(options, definition._pluginCollection))
            {
                var builder = pluginInfo.item._buildLayoutDefinition(definition, option, plotOptions, axisOptions);
                if (builder != null)
                {
                    return builder;
                }
            }
            // Reached when no builder returns a definition, including when none are registered.
            return new _PlotListLayoutDefinition(definition, plotOptions, axisOptions, null);
        }
    }
}
