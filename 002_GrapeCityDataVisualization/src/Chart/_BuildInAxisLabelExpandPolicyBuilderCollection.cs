/*
 * Holds the axis label expand policy builders and picks the policy for a given axis. The shared
 * default collection starts with no built-in builders, so any candidates come from what _objects
 * yields for the given plugin options and plugin collection. Each candidate builder is asked in
 * turn, and the first non-null policy wins.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public class _BuildInAxisLabelExpandPolicyBuilderCollection : _BuildInObjectCollection<IAxisLabelExpandPolicyBuilder>
    {
        /// <summary>
        /// Created on first request and then reused by every caller.
        /// </summary>
        private static _BuildInAxisLabelExpandPolicyBuilderCollection _defaultBuildInAxisLabelExpandPolicyBuilders;

        public const string _pluginType = "AxisLabelExpandPolicy";

        /// <summary>
        /// Synchronized on a static method locks on the type, so two first calls cannot both create
        /// the instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInAxisLabelExpandPolicyBuilderCollection defaultBuildInAxisLabelExpandPolicyBuilders()
        {
            if (_defaultBuildInAxisLabelExpandPolicyBuilders == null)
            {
                _defaultBuildInAxisLabelExpandPolicyBuilders = new _BuildInAxisLabelExpandPolicyBuilderCollection(
                    new List<IAxisLabelExpandPolicyBuilder>(), CollectionNames.AxisLabelExpandPolicyBuilders);
            }

            return _defaultBuildInAxisLabelExpandPolicyBuilders;
        }

        public _BuildInAxisLabelExpandPolicyBuilderCollection(List<IAxisLabelExpandPolicyBuilder> objects, string type)
            : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins that are not expand policy builders map to null.
        /// </summary>
        protected override IAxisLabelExpandPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IAxisLabelExpandPolicyBuilder)
                return plugin as IAxisLabelExpandPolicyBuilder;

            return null;
        }

        /// <summary>
        /// Returns the first policy a builder agrees to build for this axis and these options. It
        /// returns null when every builder declines or there are none, so the caller must cope with
        /// an axis that has no expand policy.
        /// </summary>
        public IAxisLabelExpandPolicy _axisLabelExpandPolicy(IAxisView axisView, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var bobj in _objects(options, pluginCollection))
            {
                IAxisLabelExpandPolicy layoutPolicy = bobj.item._buildAxisLabelExpandPolicy(axisView, options);
                if (layoutPolicy != null)
                {
                    return layoutPolicy;
                }
            }

            return null;
        }
    }
}
