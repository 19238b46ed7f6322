/*
 * Finds a legend initializer through a process-wide singleton collection of initializer builders.
 * The singleton is seeded with one `_MergedLegendInitializerBuilder` under the plugin type
 * "LegendInitializerBuilder". `_convert` keeps only plugins that implement the builder interface.
 * `_findLegendInitializer` asks each candidate from `_objects` in turn.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendInitializerBuilderCollection : _BuildInObjectCollection<ILegendInitializerBuilder>
    {
        private static _BuildInLegendInitializerBuilderCollection _buildInLegnedInitializerBuilderCollection;

        public const string _pluginType = "LegendInitializerBuilder";

        /// <summary>
        /// The lock on the type ensures the seeded collection is created once, even when first
        /// requested from several threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendInitializerBuilderCollection _buildInLegnedInitializerBuilders() {
            if (_BuildInLegendInitializerBuilderCollection._buildInLegnedInitializerBuilderCollection == null) {
                _BuildInLegendInitializerBuilderCollection._buildInLegnedInitializerBuilderCollection = new _BuildInLegendInitializerBuilderCollection(new List<ILegendInitializerBuilder>() { new _MergedLegendInitializerBuilder() }, "LegendInitializerBuilder");
            }
            return _BuildInLegendInitializerBuilderCollection._buildInLegnedInitializerBuilderCollection;
        }

        public _BuildInLegendInitializerBuilderCollection(List<ILegendInitializerBuilder> objects, string type) : base(objects, type) {
        }

        /// <summary>
        /// Returns null for plugins of any other interface.
        /// </summary>
        protected override ILegendInitializerBuilder _convert(IPlugin plugin) {
            if (plugin is ILegendInitializerBuilder) {
                return plugin as ILegendInitializerBuilder;
            }
            return null;
        }

        /// <summary>
        /// The first builder that returns a non-null initializer wins. Unlike the data-points
        /// lookup there is no fallback, so callers must handle null.
        /// </summary>
        public ILegendInitializer _findLegendInitializer(ILegendDataModel legend, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection) {
            foreach (var builtInInfo in this._objects(pluginOptions, pluginCollection)) {
                var initializer = builtInInfo.item._buildLegendInitializer(legend);
                if (initializer != null) {
                    return initializer;
                }
            }
            return null;
        }
    }
}
