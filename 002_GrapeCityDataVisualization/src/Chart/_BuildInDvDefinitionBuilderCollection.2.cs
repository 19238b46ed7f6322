/*
 * Holds one lazily created, shared collection of definition builders taken from plugins of type
 * "Dv", and asks those builders in turn to produce a chart definition.
 * `_buildInDvDefinitionBuilders` creates the shared instance on first use with an empty list.
 * `_convert` lets only plugins that implement the builder interface through. `_dvDefinition` walks
 * the builders that `_objects` yields for the given plugin options and collection, and returns the
 * first definition that is not null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.DataProvider;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.TypeScript.HTMLPlatform;
using GrapeCity.DataVisualization.TypeScript.SVGPlatform;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInDvDefinitionBuilderCollection : _BuildInObjectCollection<IDvDefinitionBuilder>
    {
        private static _BuildInDvDefinitionBuilderCollection _instance;

        public const string _pluginType = "Dv";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first callers still
        /// create only one shared instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInDvDefinitionBuilderCollection _buildInDvDefinitionBuilders()
        {
            if (_instance == null)
            {
                _instance = new _BuildInDvDefinitionBuilderCollection(new List<IDvDefinitionBuilder>(), _pluginType);
            }

            return _instance;
        }

        public _BuildInDvDefinitionBuilderCollection(List<IDvDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }
        
        protected override IDvDefinitionBuilder _convert(IPlugin plugin)
        {
            if (plugin is IDvDefinitionBuilder)
            {
                return plugin as IDvDefinitionBuilder;
            }
            else
            {
                // A plugin of any other kind yields null rather than an exception.
                return null; 
            }
        }
        
        /// <summary>
        /// The first builder that returns a non-null definition wins, so the order `_objects`
        /// yields decides which one is used; the result is null when no builder produces one.
        /// </summary>
        public IDvDefinition _dvDefinition(IDvOption dvOption, IDataSourceDictionary dataSources, IImageInfoBuilder imageInfoBuilder, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            foreach (var objectInfo in _objects(pluginOptions, pluginCollection))
            {
                var dvDefinition = objectInfo.item._buildDvDefinition(dvOption, dataSources, pluginCollection, imageInfoBuilder);
                if(dvDefinition != null)
                {
                    return dvDefinition;
                }
            }

            return null;
        }
    }
}
