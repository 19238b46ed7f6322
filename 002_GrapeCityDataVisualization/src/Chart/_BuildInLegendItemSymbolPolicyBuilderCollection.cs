/*
 * Keeps a lazily created, process-wide collection of builders that turn a plugin option into a
 * legend item symbol policy. The built-in list is empty, so a policy only comes from the supplied
 * plugin options or plugin collection. _getLegendItemSymoblPolicy walks the entries from _objects,
 * gives each builder its paired option, and returns the first policy that comes back, or null if
 * none does.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using static GrapeCity.DataVisualization.TypeScript.ObjectUtil;

namespace GrapeCity.DataVisualization.Chart {
    public class _BuildInLegendItemSymbolPolicyBuilderCollection : _BuildInObjectCollection<ILegendItemSymbolPolicyBuilder> {
        private static _BuildInLegendItemSymbolPolicyBuilderCollection __defaultBuildInLegendItemSymbolPolicyBuilders;
        public const string _pluginType = "LegendItemSymbolPolicy";

        /// <summary>
        /// Synchronized on the type, so concurrent first calls create only one collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInLegendItemSymbolPolicyBuilderCollection _defaultBuildInLegendItemSymbolPolicyBuilders() {
            if (__defaultBuildInLegendItemSymbolPolicyBuilders == null) {
                __defaultBuildInLegendItemSymbolPolicyBuilders = new _BuildInLegendItemSymbolPolicyBuilderCollection(new List<ILegendItemSymbolPolicyBuilder>() { }, _pluginType);
            }
            return __defaultBuildInLegendItemSymbolPolicyBuilders;
        }

        public _BuildInLegendItemSymbolPolicyBuilderCollection(List<ILegendItemSymbolPolicyBuilder> objects, string type)
            : base(objects, type) {
        }

        /// <summary>
        /// Returns the plugin as a symbol policy builder when it implements that interface,
        /// otherwise null.
        /// </summary>
        protected override ILegendItemSymbolPolicyBuilder? _convert(IPlugin plugin) {
            if(plugin is ILegendItemSymbolPolicyBuilder) {
                return plugin as ILegendItemSymbolPolicyBuilder;
            }
            return null;
        }

        public ILegendItemSymbolPolicy? _getLegendItemSymoblPolicy(List<IConfigPluginOption> pluginOptions, PluginCollection? pluginCollection = null) {
            foreach (var item in _objects(pluginOptions, pluginCollection)) {
                // Each entry pairs a builder with an option, and the builder reads its settings
                // from that option.
                var option = item.option;
                var symbolPolicy = item.item._buildLegendSymbolPolicy(option);
                // Stops at the first non-null policy, so the order of entries decides which
                // builder is used.
                if(symbolPolicy != null) {
                    return symbolPolicy;
                }
            }
            return null;
        }
    }
}
