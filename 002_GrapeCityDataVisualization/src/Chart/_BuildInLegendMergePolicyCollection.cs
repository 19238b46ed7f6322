/*
 * Keeps one shared collection of legend merge policy builders under the "LegendMergePolicy" plugin
 * type. It also turns the builders picked by the given plugin options into merge policies for a
 * list of legend data models. The base class supplies the chosen builders through _objects. A
 * builder's policy is kept only when it is non-null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendMergePolicyCollection : _BuildInObjectCollection<ILegendMergePolicyBuilder>
    {
        private static _BuildInLegendMergePolicyCollection _instance;
        public const string _pluginType = "LegendMergePolicy";

        /// <summary>
        /// Synchronized locks on the type for this static method, so concurrent first calls still
        /// create a single instance, which starts with an empty builder list.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendMergePolicyCollection _defaultBuildInLegendMergePolicies()
        {
            if (_instance is null)
            {
                _instance = new _BuildInLegendMergePolicyCollection(new List<ILegendMergePolicyBuilder>(), "LegendMergePolicy");
            }

            return _instance;
        }

        public _BuildInLegendMergePolicyCollection(List<ILegendMergePolicyBuilder> objects, string type) : base(objects,
            type)
        {
        }

        /// <summary>
        /// Only plugins that implement ILegendMergePolicyBuilder get through; any other plugin
        /// becomes null.
        /// </summary>
        protected override ILegendMergePolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is ILegendMergePolicyBuilder)
            {
                return plugin as ILegendMergePolicyBuilder;
            }

            return null;
        }

        /// <summary>
        /// Builders that return null for these legends add nothing, so the list can be empty but is
        /// never null.
        /// </summary>
        public List<ILegendMergePolicy> _legendMergePolicies(List<ILegendDataModel> legends,
            List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            var results = new List<ILegendMergePolicy>();
            foreach (var item in this._objects(options, pluginCollection))
            {
                var legendMergePolicy = item.item._buildLegendMergePolicy(legends);
                if (legendMergePolicy != null)
                {
                    results.push(legendMergePolicy);
                }
            }

            return results;
        }
    }
}
