/*
 * Holds the builders for legend item sort value policies. The built-in list is empty, so a policy
 * can come only from the plugin options or the plugin collection. _buildLegendItemSortValuePolicy
 * asks each builder yielded by _objects for a policy and returns the first non-null one.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendItemSortValueBuilderCollection : _BuildInObjectCollection<ILegendItemSortValuePolicyBuilder>
    {
        private static _BuildInLegendItemSortValueBuilderCollection _defaultLegendItemSortValuePolicyBuilders;
        /// <summary>
        /// Same string that the shared instance passes as its type.
        /// </summary>
        public const string _pluginType = "LegendItemSortValue";

        #region instance
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendItemSortValueBuilderCollection _default()
        {
            // Synchronized locks on the type, so concurrent first calls build only one instance.
            if (_defaultLegendItemSortValuePolicyBuilders == null)
            {
                _defaultLegendItemSortValuePolicyBuilders = new _BuildInLegendItemSortValueBuilderCollection(new List<ILegendItemSortValuePolicyBuilder>(), "LegendItemSortValue");
            }
            return _defaultLegendItemSortValuePolicyBuilders;
        }
        #endregion

        public _BuildInLegendItemSortValueBuilderCollection(List<ILegendItemSortValuePolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override ILegendItemSortValuePolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is ILegendItemSortValuePolicyBuilder)
            {
                return plugin as ILegendItemSortValuePolicyBuilder;
            }
            return null;
        }

        public ILegendItemSortValuePolicy _buildLegendItemSortValuePolicy(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            var objs = _objects(pluginOptions, pluginCollection);
            foreach (var info in objs)
            {
                // Unlike the symbol policy collection, no plugin option is passed to the builder,
                // so the option paired with each builder goes unused here.
                var sortValuePolicy = info.item._buildSortValuePolicy();
                if (sortValuePolicy != null)
                {
                    return sortValuePolicy;
                }
            }
            // Null means that no builder produced a policy, which is also the result when none
            // were yielded.
            return null;
        }
    }
}
