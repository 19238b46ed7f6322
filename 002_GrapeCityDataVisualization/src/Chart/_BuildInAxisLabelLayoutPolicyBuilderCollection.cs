/*
 * Holds the axis label layout policy builders and picks the layout policy for an axis. Unlike the
 * expand collection, the shared default instance is seeded with the built-in default layout
 * policy. That builder returns itself for any axis and options, so whenever _objects yields it,
 * the search ends there. Builders yielded before it can still supply a different policy first.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public class _BuildInAxisLabelLayoutPolicyBuilderCollection : _BuildInObjectCollection<IAxisLabelLayoutPolicyBuilder>
    {
        /// <summary>
        /// Lazily created shared instance. It is built once and then returned to every caller.
        /// </summary>
        private static _BuildInAxisLabelLayoutPolicyBuilderCollection _defaultBuildInAxisLabelLayoutPolicyBuilders;

        public const string _pluginType = "AxisLabelLayoutPolicy";

        /// <summary>
        /// Locks on the type because the method is static, which keeps concurrent first calls from
        /// creating two collections.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInAxisLabelLayoutPolicyBuilderCollection defaultBuildInAxisLabelLayoutPolicyBuilders()
        {
            if (_defaultBuildInAxisLabelLayoutPolicyBuilders == null)
            {
                // The single built-in entry is the default policy, which acts as its own builder.
                _defaultBuildInAxisLabelLayoutPolicyBuilders = new _BuildInAxisLabelLayoutPolicyBuilderCollection(
                    new List<IAxisLabelLayoutPolicyBuilder>(){
                        _DefaultAxisLabelLayoutPolicy.defaultAxisLabelLayoutPolicy,
                    }, CollectionNames.AxisLabelLayoutPolicyBuilders);
            }

            return _defaultBuildInAxisLabelLayoutPolicyBuilders;
        }

        public _BuildInAxisLabelLayoutPolicyBuilderCollection(List<IAxisLabelLayoutPolicyBuilder> objects, string type)
            : base(objects, type)
        {
        }

        /// <summary>
        /// Any plugin that is not a layout policy builder yields null.
        /// </summary>
        protected override IAxisLabelLayoutPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IAxisLabelLayoutPolicyBuilder)
                return plugin as IAxisLabelLayoutPolicyBuilder;

            return null;
        }

        /// <summary>
        /// Asks each builder in the order _objects gives and returns the first non-null policy. It
        /// returns null only if no builder, including the built-in one, produces a policy.
        /// </summary>
        public IAxisLabelLayoutPolicy _axisLabelLayoutPolicy(IAxisView axisView, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var bobj in _objects(options, pluginCollection))
            {
                IAxisLabelLayoutPolicy layoutPolicy = bobj.item._buildAxisLabelLayoutPolicy(axisView, options);
                if (layoutPolicy != null)
                {
                    return layoutPolicy;
                }
            }
            return null;
        }
    }
}
