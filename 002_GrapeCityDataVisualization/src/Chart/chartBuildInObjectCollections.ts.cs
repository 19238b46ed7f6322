/*
 * Holds the builders for legend symbol policies. The built-in list is empty, so any policy comes
 * from the plugin options or the plugin collection. _getLegendItemSymoblPolicy asks each builder
 * yielded by _objects to build a policy from its own paired plugin option. It returns the first
 * non-null policy, or null when no builder produces one.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendItemSymbolPolicyBuilderCollection : _BuildInObjectCollection<ILegendItemSymbolPolicyBuilder>
    {
        private static _BuildInLegendItemSymbolPolicyBuilderCollection _defaultLegendItemSymbolPolicyBuilders;
        /// <summary>
        /// Same string as the type set by _DefaultLegendSymbolSizePlugin.
        /// </summary>
        public const string _pluginType = "LegendItemSymbolPolicy";

        #region instance
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendItemSymbolPolicyBuilderCollection _defaultBuildInLegendItemSymbolPolicyBuilders()
        {
            // Lazily created shared instance; Synchronized locks on the type, so concurrent first
            // calls create only one collection.
            if (_defaultLegendItemSymbolPolicyBuilders == null)
            {
                _defaultLegendItemSymbolPolicyBuilders = new _BuildInLegendItemSymbolPolicyBuilderCollection(new List<ILegendItemSymbolPolicyBuilder>(), "LegendItemSymbolPolicy");
            }
            return _defaultLegendItemSymbolPolicyBuilders;
        }

        #endregion

        public _BuildInLegendItemSymbolPolicyBuilderCollection(List<ILegendItemSymbolPolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override ILegendItemSymbolPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is ILegendItemSymbolPolicyBuilder)
            {
                return plugin as ILegendItemSymbolPolicyBuilder;
            }
            return null;
        }

        public ILegendItemSymbolPolicy _getLegendItemSymoblPolicy(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            var objs = _objects(pluginOptions, pluginCollection);
            foreach (var info in objs)
            {
                // Each builder gets the option paired with it, so one builder can produce
                // different policies for different arguments.
                var ret = info.item._buildLegendSymbolPolicy(info.option);
                if (ret != null)
                {
                    return ret;
                }
            }
            // Callers must handle null here, which is also the result when no builders are
            // yielded.
            return null;
        }
    }
}
