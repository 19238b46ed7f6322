/*
 * Keeps one shared, lazily built set of builders for axis label expand policies and picks the
 * expand policy for an axis. The static accessor creates the shared instance on first use with an
 * empty builder list and this type string. _convert narrows a plugin to a builder.
 * _axisLabelExpandPolicy asks each builder that the base class's _objects yields for a policy and
 * returns the first one that is not null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;

    public class _BuildInAxisLabelExpandPolicyBuilderCollection : _BuildInObjectCollection<IAxisLabelExpandPolicyBuilder>
    {
        public const string _pluginType = "AxisLabelExpandPolicy";

        private static _BuildInAxisLabelExpandPolicyBuilderCollection _defaultCollection;

        /// <summary>
        /// Synchronized lets only one thread into this static method at a time, so concurrent first
        /// calls cannot each create their own shared instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInAxisLabelExpandPolicyBuilderCollection defaultBuildInAxisLabelExpandPolicyBuilders()
        {
            if (_defaultCollection is object)
            {
                return _defaultCollection;
            }
            // The built-in list starts empty, so any builder must come through the options or
            // plugin collection that _objects consults.
            _defaultCollection = new _BuildInAxisLabelExpandPolicyBuilderCollection(new List<IAxisLabelExpandPolicyBuilder>(), _BuildInAxisLabelExpandPolicyBuilderCollection._pluginType);
            return _defaultCollection;
        }
        public _BuildInAxisLabelExpandPolicyBuilderCollection(List<IAxisLabelExpandPolicyBuilder> objects,string type) : base(objects, type)
        {
        }

        /// <summary>
        /// A plugin that does not implement the builder interface maps to null.
        /// </summary>
        protected override IAxisLabelExpandPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IAxisLabelExpandPolicyBuilder)
            {
                return plugin as IAxisLabelExpandPolicyBuilder;
            }
            return null;
        }
        /// <summary>
        /// Returns null when no builder gives a policy, including when _objects yields nothing, so
        /// callers must handle null.
        /// </summary>
        public IAxisLabelExpandPolicy _axisLabelExpandPolicy(IAxisView axisView, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var objectInfo in this._objects(options, pluginCollection))
            {
                var policy = objectInfo.item._buildAxisLabelExpandPolicy(axisView, options);
                if (policy != null)
                {
                    return policy;
                }
            }
            return null;
        }
    }
}
