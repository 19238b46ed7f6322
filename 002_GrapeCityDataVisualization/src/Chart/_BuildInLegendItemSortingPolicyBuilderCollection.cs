/*
 * Keeps a lazily created, process-wide collection of legend item sorting policy builders and picks
 * a sorting policy for a legend's data model. The built-in list holds the range sorting policy and
 * then the default one, and each acts as its own builder. itemizedLegendSorter asks each entry
 * from _objects to build for the given model and returns the first non-null result.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
    public class _BuildInLegendItemSortingPolicyBuilderCollection : _BuildInObjectCollection<ILegendItemSortingPolicyBuilder> {
        private static _BuildInLegendItemSortingPolicyBuilderCollection __defaultBuildInLegendItemSortingPolicyBuilders;

        public const string _pluginType = "LegendItemSortingPolicy";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInLegendItemSortingPolicyBuilderCollection _defaultBuildInLegendItemSortingPolicyBuilders() {
            if (__defaultBuildInLegendItemSortingPolicyBuilders == null) {
                // The range policy is listed before the default policy; the range one only accepts
                // the range data model types, and the default one accepts any itemized model.
                __defaultBuildInLegendItemSortingPolicyBuilders = new _BuildInLegendItemSortingPolicyBuilderCollection(new List<ILegendItemSortingPolicyBuilder>() { _RangeLegendItemSortingPolicy._defaultLegendItemSortingPolicy, _DefaultLegendItemSortingPolicy._defaultLegendItemSortingPolicy }, _pluginType);
            }
            return __defaultBuildInLegendItemSortingPolicyBuilders;
        }

        public _BuildInLegendItemSortingPolicyBuilderCollection(List<ILegendItemSortingPolicyBuilder> objects, string type)
            : base(objects, type) {
        }

        protected override ILegendItemSortingPolicyBuilder? _convert(IPlugin plugin) {
            if(plugin is ILegendItemSortingPolicyBuilder) {
                return plugin as ILegendItemSortingPolicyBuilder;
            }
            return null;
        }

        /// <summary>
        /// Never returns null: if no builder accepts the model, the default sorting policy is
        /// returned anyway.
        /// </summary>
        public ILegendItemSortingPolicy? itemizedLegendSorter(ILegendDataModel legendData, List<IConfigPluginOption> pluginOptions, PluginCollection? pluginCollection = null) {
            foreach (var item in this._objects(pluginOptions, pluginCollection)) {
                // Each builder decides from the data model type whether it applies, returning null
                // when it does not.
                var sorter = item.item.build(legendData);
                if (sorter != null) {
                    return sorter;
                }
            }
            return _DefaultLegendItemSortingPolicy._defaultLegendItemSortingPolicy;
        }
    }
}
