/*
 * Finds a legend adopter for a plot definition by trying adopter builders one after another. A
 * single shared instance starts with an empty built-in list under the "LegendAdopter" type.
 * _objects, given the plugin options and collection, yields the candidates, and _convert turns a
 * plugin into a builder or default.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendAdopterBuilderCollection : _BuildInObjectCollection<ILegendAdopterBuilder>
    {
        public const string _pluginType = "LegendAdopter";

        private static _BuildInLegendAdopterBuilderCollection _defaultBuildersInstance;

        /// <summary>
        /// Synchronized locks the method, so concurrent first calls still create only one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendAdopterBuilderCollection _defaultBuilders()
        {
            if (_defaultBuildersInstance == default)
                _defaultBuildersInstance = new _BuildInLegendAdopterBuilderCollection(new List<ILegendAdopterBuilder>{}, "LegendAdopter");
            return _defaultBuildersInstance;
        }

        public _BuildInLegendAdopterBuilderCollection(List<ILegendAdopterBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override ILegendAdopterBuilder _convert(IPlugin plugin)
        {
            if (plugin is ILegendAdopterBuilder)
                return plugin as ILegendAdopterBuilder;
            return default;
        }

        public ILegendAdopter _legendAdopters(IPlotDefinition plotDefinition, List<IConfigPluginOption> options, PluginCollection pluginCollection)
        {
            foreach (var obj in this._objects(options, pluginCollection))
            {
                _BuildInObjectInfo<ILegendAdopterBuilder> obj1 = obj;
                var legendAdopter = obj1.item._buildLegendAdopter(plotDefinition);
                // The first builder that returns a non-default adopter wins and later builders are
                // not called. If none does, the result is default.
                if (legendAdopter != default)
                    return legendAdopter;
            }
            return default;
        }
    }
 }
