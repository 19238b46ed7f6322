/*
 * Keeps one lazily created, shared collection of coordinate-system layout policy builders and, for
 * a given view, returns the first policy that any builder produces. The static accessor creates
 * the instance on first use. _convert keeps only plugins that implement the builder interface.
 * _coordinateSystemLayoutPolicy walks the item and option pairs supplied by the base _objects for
 * the given options and plugin collection.
 */
using dt = dq;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection : _BuildInObjectCollection<ICoordinateSystemViewLayoutPolicyBuilder>
    {
        private static _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection _defaultCollection;
        public const string _pluginType = "CoordinateSystemLayout";
        /// <summary>
        /// Synchronized on a static method locks on the type, so the null check and the creation
        /// run as one step and concurrent first callers share a single instance that starts with an
        /// empty builder list.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection _defaultBuildInCoordinateSystemLayoutBuilderCollection()
        {
            if (_defaultCollection == null)
            {
                _defaultCollection = new _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection(new List<ICoordinateSystemViewLayoutPolicyBuilder>(), dt.j("", 63355));
            }
            return _defaultCollection;
        }
        public _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection(List<ICoordinateSystemViewLayoutPolicyBuilder> objects, string type) :
            base(objects, type)
        {
        }
        protected override ICoordinateSystemViewLayoutPolicyBuilder _convert(IPlugin plugin)
        {
            // Plugins of any other kind map to null.
            return plugin is ICoordinateSystemViewLayoutPolicyBuilder ? plugin as ICoordinateSystemViewLayoutPolicyBuilder : null;
        }
        public ICoordinateSystemViewLayoutPolicy _coordinateSystemLayoutPolicy(ICoordinateSystemView view, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var objectInfo in _objects(options, pluginCollection))
            {
                var item = objectInfo.item;
                var option = objectInfo.option;

                // Builders are asked in iteration order. The first non-null policy ends the
                // search, so later builders are never consulted, and the method returns null when
                // none answers.
                var policy = item._buildCoordinateSystemViewLayoutPolicy(view, option);
                if (policy != null)
                    return policy;
            }
            return null;
        }
    }
}
