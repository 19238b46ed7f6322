/*
 * Picks the legend data-points policy through a process-wide singleton collection of policy
 * builders. The singleton starts with an empty builder list under the plugin type "Compatible", so
 * its candidates come from `_objects`, which is given the plugin options and plugin collection.
 * `_convert` keeps only plugins that implement the builder interface. `_dataPointsPolicy` asks
 * each candidate in turn and falls back to the shared default policy.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendDataPointsPolicyBuilderCollection : _BuildInObjectCollection<ILegendDataPointsPolicyBuilder>
    {
        private static _BuildInLegendDataPointsPolicyBuilderCollection _defaultBuildInLegendDataPointsPolicyBuilderCollection;

        public const string _pluginType = "Compatible";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls build only
        /// one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendDataPointsPolicyBuilderCollection _defaultBuildInLegendDataPointsPolicyBuilders() {
            if (_BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilderCollection == null) {
                _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilderCollection = new _BuildInLegendDataPointsPolicyBuilderCollection(new List<ILegendDataPointsPolicyBuilder>(), "Compatible");
            }
            return _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilderCollection;
        }

        public _BuildInLegendDataPointsPolicyBuilderCollection(List<ILegendDataPointsPolicyBuilder> extractors, string pluginType) : base(extractors, pluginType) {
        }

        protected override ILegendDataPointsPolicyBuilder _convert(IPlugin plugin) {
            if (plugin is ILegendDataPointsPolicyBuilder) {
                return (ILegendDataPointsPolicyBuilder)plugin;
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-null policy a builder produces for this legend model. If no
        /// builder answers, it returns the default policy whatever the model's kind is.
        /// </summary>
        public ILegendDataPointsPolicy _dataPointsPolicy(ILegendDataModel legendDataModel, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection) {
            foreach (var builtInInfo in this._objects(pluginOptions, pluginCollection)) {
                var policy = builtInInfo.item._buildDataPointsPolicy(legendDataModel);
                if (policy != null) {
                    return policy;
                }
            }
            return _DefaultLegendDataPointsPolicy._legendDataPointsPolicy;
        }
    }
}
