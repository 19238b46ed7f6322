/*
 * Keeps a lazily created, process-wide collection of builders for legend item sort value policies
 * and picks a policy from them. The built-in list is empty, so any policy has to come from the
 * plugin options and plugin collection passed to _buildLegendItemSortValuePolicy. That method asks
 * each entry in turn and returns the first non-null policy, or null if none gives one.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
    public class _BuildInLegendItemSortValueBuilderCollection : _BuildInObjectCollection<ILegendItemSortValuePolicyBuilder> {
        private static _BuildInLegendItemSortValueBuilderCollection? __defaultBuildInLegendItemSortValueBuilders;

        public const string _pluginType = "LegendItemSortValue";

        /// <summary>
        /// The synchronized attribute locks a static method on its type, so two threads cannot both
        /// run the first creation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInLegendItemSortValueBuilderCollection _default() {
            if (__defaultBuildInLegendItemSortValueBuilders == null) {
                __defaultBuildInLegendItemSortValueBuilders = new _BuildInLegendItemSortValueBuilderCollection(new List<ILegendItemSortValuePolicyBuilder>() { }, _pluginType);
            }
            return __defaultBuildInLegendItemSortValueBuilders;
        }

        public _BuildInLegendItemSortValueBuilderCollection(List<ILegendItemSortValuePolicyBuilder> objects, string type)
            : base(objects, type) {
        }

        /// <summary>
        /// Plugins that do not implement the builder interface yield null.
        /// </summary>
        protected override ILegendItemSortValuePolicyBuilder? _convert(IPlugin plugin) {
            if(plugin is ILegendItemSortValuePolicyBuilder) {
                return plugin as ILegendItemSortValuePolicyBuilder;
            }
            return null;
        }

        public ILegendItemSortValuePolicy? _buildLegendItemSortValuePolicy(List<IConfigPluginOption> pluginOptions, PluginCollection? pluginCollection) {
            // The first builder that returns a policy wins, so later builders are never asked.
            foreach (var item in _objects(pluginOptions, pluginCollection)) {
                var sortValuePolicy = item.item._buildSortValuePolicy();
                if(sortValuePolicy != null) {
                    return sortValuePolicy;
                }
            }
            return null;
        }
    }
}
