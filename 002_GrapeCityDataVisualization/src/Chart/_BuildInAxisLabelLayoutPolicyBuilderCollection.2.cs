/*
 * Keeps one shared, lazily built set of axis label layout policy builders and picks the layout
 * policy for an axis. Unlike the expand collection, the shared list starts with the default layout
 * policy, which acts as its own builder. _convert narrows plugins to builders.
 * _axisLabelLayoutPolicy walks the builders from the base class's _objects in the order they come
 * and returns the first policy that is not null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;

    public class _BuildInAxisLabelLayoutPolicyBuilderCollection : _BuildInObjectCollection<IAxisLabelLayoutPolicyBuilder>
    {
        public const string _pluginType = "AxisLabelLayoutPolicy";

        private static _BuildInAxisLabelLayoutPolicyBuilderCollection _defaultCollection;

        /// <summary>
        /// Synchronized serialises calls, so the shared instance is created once even if several
        /// threads ask at the same time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInAxisLabelLayoutPolicyBuilderCollection defaultBuildInAxisLabelLayoutPolicyBuilders()
        {
            if (_defaultCollection is object)
            {
                return _defaultCollection;
            }
            // The seeded default returns itself from its builder method for any axis and options,
            // so whenever _objects yields it, a policy is found.
            _defaultCollection = new _BuildInAxisLabelLayoutPolicyBuilderCollection(new List<IAxisLabelLayoutPolicyBuilder> { _DefaultAxisLabelLayoutPolicy.defaultAxisLabelLayoutPolicy }, _BuildInAxisLabelLayoutPolicyBuilderCollection._pluginType);
            return _defaultCollection;
        }
        public _BuildInAxisLabelLayoutPolicyBuilderCollection(List<IAxisLabelLayoutPolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override IAxisLabelLayoutPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IAxisLabelLayoutPolicyBuilder)
            {
                return plugin as IAxisLabelLayoutPolicyBuilder;
            }
            return null;
        }
        /// <summary>
        /// Returns null only when no yielded builder produces a policy.
        /// </summary>
        public IAxisLabelLayoutPolicy _axisLabelLayoutPolicy(IAxisView axisView, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var objectInfo in this._objects(options, pluginCollection))
            {
                var policy = objectInfo.item._buildAxisLabelLayoutPolicy(axisView, options);
                if (policy != null)
                {
                    return policy;
                }
            }
            return null;
        }
    }
}
