/*
 * Keeps one shared, lazily created registry of legend merge-policy builders under the plugin type
 * "LegendMergePolicy". Plugins are narrowed to builders by _convert, and _legendMergePolicies asks
 * each builder the base class selects for the given options to build a policy over the legends,
 * keeping only the non-null results.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendMergePolicyCollection : _BuildInObjectCollection<ILegendMergePolicyBuilder>
    {
        /// <summary>
        /// Plugin type passed to the base class when the shared instance is created.
        /// </summary>
        public const string _pluginType = "LegendMergePolicy";
        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads cannot both see a null
        /// instance and create two registries.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendMergePolicyCollection _defaultBuildInLegendMergePolicies()
        {
            if (_BuildInLegendMergePolicyCollection._instance == null)
            {
                // The shared registry starts with no builders.
                _BuildInLegendMergePolicyCollection._instance = new _BuildInLegendMergePolicyCollection(new List<ILegendMergePolicyBuilder>(), _pluginType);
            }
            return _BuildInLegendMergePolicyCollection._instance;
        }

        public _BuildInLegendMergePolicyCollection(List<ILegendMergePolicyBuilder> objects, string type) : base(objects, type)
        {

        }

        /// <summary>
        /// Plugins that are not legend merge-policy builders map to null.
        /// </summary>
        protected override ILegendMergePolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is ILegendMergePolicyBuilder)
            {
                return plugin as ILegendMergePolicyBuilder;
            }

            return null;
        }

        public List<ILegendMergePolicy> _legendMergePolicies(List<ILegendDataModel> legends, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {

            var legendMergePolicies = new List<ILegendMergePolicy>();

            // The options and the optional plugin collection decide which builders are visited.
            foreach (var objectInfo in _objects(options, pluginCollection))
            {
                var posicyInitializer = objectInfo.item;

                // A builder returns null when it has no policy for these legends; those are
                // skipped.
                var posicy = posicyInitializer._buildLegendMergePolicy(legends);

                if (posicy != null)
                {
                    legendMergePolicies.push(posicy);
                }
            }
            return legendMergePolicies;
        }
        /// <summary>
        /// Backing field for the shared instance, filled on first call to
        /// _defaultBuildInLegendMergePolicies.
        /// </summary>
        private static _BuildInLegendMergePolicyCollection _instance;
    }
}
