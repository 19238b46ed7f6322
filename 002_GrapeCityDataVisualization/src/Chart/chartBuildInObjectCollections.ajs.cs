/*
 * Holds the built-in legend item sorting policy builders and chooses a sorter for a legend model.
 * Each builder that _objects yields for the given plugin options and collection is asked to build
 * a policy, and the first non-null result wins. The built-in list places the range policy ahead of
 * the default one. When no builder matches, the default policy is returned, so the result is never
 * null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendItemSortingPolicyBuilderCollection : _BuildInObjectCollection<ILegendItemSortingPolicyBuilder>
    {
        private static _BuildInLegendItemSortingPolicyBuilderCollection _defaultLegendItemSortingPolicyBuilders;
        /// <summary>
        /// Same string that the shared instance passes as its collection type.
        /// </summary>
        public const string _pluginType = "LegendItemSortingPolicy";

        #region instance
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendItemSortingPolicyBuilderCollection _defaultBuildInLegendItemSortingPolicyBuilders()
        {
            // Synchronized locks on the type, so concurrent first calls build one shared
            // collection.
            if (_defaultLegendItemSortingPolicyBuilders == null)
            {
                _defaultLegendItemSortingPolicyBuilders = new _BuildInLegendItemSortingPolicyBuilderCollection(new List<ILegendItemSortingPolicyBuilder>()
                {
                    _RangeLegendItemSortingPolicy._defaultLegendItemSortingPolicy,
                    _DefaultLegendItemSortingPolicy._defaultLegendItemSortingPolicy
                }, "LegendItemSortingPolicy");
            }
            return _defaultLegendItemSortingPolicyBuilders;
        }


        #endregion

        public _BuildInLegendItemSortingPolicyBuilderCollection(List<ILegendItemSortingPolicyBuilder> objects, string type) :
            base(objects,type)
        {
        }

        protected override ILegendItemSortingPolicyBuilder _convert(IPlugin plugin)
        {
            // Plugins of any other kind convert to null.
            if (plugin is ILegendItemSortingPolicyBuilder)
            {
                return plugin as ILegendItemSortingPolicyBuilder;
            }
            return null;
        }

        /// <summary>
        /// For example, an itemized model that is neither of the range model types is rejected by
        /// the built-in range builder and accepted by the built-in default builder.
        /// </summary>
        public ILegendItemSortingPolicy itemizedLegendSorter(ILegendDataModel legendData, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            var objs = _objects(pluginOptions, pluginCollection);
            foreach (var info in objs)
            {
                var ret = info.item.build(legendData);
                if (ret != null)
                {
                    return ret;
                }
            }
            // This fallback also covers models that are not itemized, which the default builder
            // itself would reject.
            return _DefaultLegendItemSortingPolicy._defaultLegendItemSortingPolicy;
        }
    }
}
