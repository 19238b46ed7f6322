/*
 * Keeps one lazily created, shared collection of hierarchical layout policy builders, seeded with
 * the sunburst and treemap defaults. It picks the first builder that yields a policy for a given
 * plot view. Plugins are turned into builders through _convert, and the base _objects method
 * combines them with the defaults according to the plugin options.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection : _BuildInObjectCollection<IHierarchicalPointViewLayoutPolicyBuilder>
    {
        static _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection _builders;
        public const string _pluginType = "HierarchicalPointViewLayoutPolicy";
        public static _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection _buildInHierarchicalPointViewLayoutPolicyBuilders()
        {
            // Locking on the type makes the null check and the creation one step, so concurrent
            // first calls share a single instance.
            lock (typeof(_BuildInHierarchicalPointViewLayoutPolicyBuilderCollection))
            {
                if (_builders == null)
                {
                    _builders = new _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection(
                        new List<IHierarchicalPointViewLayoutPolicyBuilder>() {
                        _DefaultSunburstPointViewLayoutPolicy._defaultPolicy
                        ,_DefaultTreeMapPointViewLayoutPolicy._defaultPolicy
                        },
                        _pluginType
                        );
                }
                return _builders;
            }

        }
        public _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection(List<IHierarchicalPointViewLayoutPolicyBuilder> objects, string type) : base(objects, type)
        {
        }
        /// <summary>
        /// Gives null for any plugin that does not implement the builder interface.
        /// </summary>
        protected override IHierarchicalPointViewLayoutPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IHierarchicalPointViewLayoutPolicyBuilder)
            {
                return plugin as IHierarchicalPointViewLayoutPolicyBuilder;
            }
            return null;
        }
        /// <summary>
        /// Builders are tried in the order _objects yields them, and the first non-null policy
        /// wins. Each default answers only for its own plot type, so null means no builder
        /// recognised this plot view.
        /// </summary>
        public IHierarchicalPointViewLayoutPolicy hierarchicalPointViewLayoutPolicy(IPlotView plotView, List<Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var builder in _objects(pluginOptions, pluginCollection))
            {
                var strategy = builder.item._buildHierarchicalPointViewLayoutPolicy(plotView);
                if (strategy != null)
                {
                    return strategy;
                }
            }
            return null;
        }
    }
}
