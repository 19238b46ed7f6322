/*
 * Holds the built-in builders that pick a layout policy for hierarchical plots, as one shared
 * instance created lazily on first use. It is seeded with the default sunburst and tree map
 * policies, each of which is its own builder. Callers take the shared instance and call
 * hierarchicalPointViewLayoutPolicy with a plot view. That call walks the builders the base
 * class's _objects yields for the given plugin options and collection, and returns the first
 * policy a builder produces. _convert lets a plugin take part only if it implements the builder
 * interface.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    #region _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection
    public class _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection : _BuildInObjectCollection<IHierarchicalPointViewLayoutPolicyBuilder>
    {
        #region public
        public const string _pluginType = "HierarchicalPointViewLayoutPolicy";
        private static _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection _hierarchicalPointViewLayoutPolicyBuilders_cache;
        
        /// <summary>
        /// Synchronized on a static method takes a lock on the type, so two threads making the
        /// first call at once still create a single cached collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection _buildInHierarchicalPointViewLayoutPolicyBuilders()
        {
            if (_hierarchicalPointViewLayoutPolicyBuilders_cache == null)
            {
                // Sunburst comes before tree map in the list. Each default builder accepts only
                // its own plot kind, so the order decides only for a plot view that is both kinds.
                _hierarchicalPointViewLayoutPolicyBuilders_cache = new _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection(new List<IHierarchicalPointViewLayoutPolicyBuilder>
                {
                    _DefaultSunburstPointViewLayoutPolicy._defaultPolicy, _DefaultTreeMapPointViewLayoutPolicy._defaultPolicy
                }, _pluginType);
            }
            return _hierarchicalPointViewLayoutPolicyBuilders_cache;
        }
        public _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection(List<IHierarchicalPointViewLayoutPolicyBuilder> objects, string type) : base(objects, type)
        {
        }
        #endregion
        #region private
        /// <summary>
        /// Plugins that do not implement the builder interface map to null. The `as` after the `is`
        /// check cannot yield null.
        /// </summary>
        protected override IHierarchicalPointViewLayoutPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IHierarchicalPointViewLayoutPolicyBuilder)
            {
                return plugin as IHierarchicalPointViewLayoutPolicyBuilder;
            }
            return null;
        }
        #endregion
        #region public
        /// <summary>
        /// The first non-null policy wins, and the rest of the builders are not asked. With only
        /// the two defaults, a plot view that is neither a sunburst nor a tree map gets null.
        /// </summary>
        public IHierarchicalPointViewLayoutPolicy hierarchicalPointViewLayoutPolicy(IPlotView plotView, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var builderInfo in _objects(pluginOptions, pluginCollection))
            {
                var hierarchicalPointViewLayoutPolicy = builderInfo.item._buildHierarchicalPointViewLayoutPolicy(plotView);
                if (hierarchicalPointViewLayoutPolicy != null)
                {
                    return hierarchicalPointViewLayoutPolicy;
                }
            }
            return null;
        }
        #endregion
    }
    #endregion
}
