/*
 * Chooses the treemap header policy by asking each configured builder in turn and keeping the
 * first non-null policy it returns. If no builder yields one, a default policy is used that always
 * shows headers. The collection is a lazily created singleton whose built-in builder list starts
 * empty, so builders come only through the options and plugin collection passed in.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInTreeMapHeaderPolicyBuilderCollection : _BuildInObjectCollection<ITreeMapHeaderPolicyBuilder>
    {
        public const string _pluginType = "TreeMapHeaderPolicy";
        static _BuildInTreeMapHeaderPolicyBuilderCollection _plugin;
        /// <summary>
        /// Synchronized on a static method locks on the type, so only one thread runs the null
        /// check and creation and a single instance is shared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInTreeMapHeaderPolicyBuilderCollection _default()
        {
            if (_plugin == null)
            {
                _plugin = new _BuildInTreeMapHeaderPolicyBuilderCollection(new List<ITreeMapHeaderPolicyBuilder>() {
                }, _BuildInTreeMapHeaderPolicyBuilderCollection._pluginType);
            }
            return _plugin;
        }

        public _BuildInTreeMapHeaderPolicyBuilderCollection(List<ITreeMapHeaderPolicyBuilder> objects, string type) :
            base(objects, type)
        {
        }

        /// <summary>
        /// Plugins that do not implement the builder interface become null rather than causing a
        /// cast error.
        /// </summary>
        protected override ITreeMapHeaderPolicyBuilder _convert(IPlugin plugin)
        {
            return (plugin is ITreeMapHeaderPolicyBuilder) ? (ITreeMapHeaderPolicyBuilder)plugin : null;
        }

        /// <summary>
        /// Returns the first header policy built by the configured builders, or the default policy.
        /// </summary>
        public ITreeMapHeaderPolicy _treeMapHeaderLayoutPolicy(List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            // The enumeration order of _objects decides which builder wins, since the loop returns
            // on the first non-null policy.
            foreach (_BuildInObjectInfo<ITreeMapHeaderPolicyBuilder> objectInfo in _objects(options, pluginCollection))
            {
                ITreeMapHeaderPolicy objectTreeMapHeaderLayoutpolicy=objectInfo.item._buildTreeMapHeaderPolicy(objectInfo.option);
                if (objectTreeMapHeaderLayoutpolicy != null)
                {
                    return objectTreeMapHeaderLayoutpolicy;
                }
            };
            // Because of this fallback the method never returns null.
            return _DefaultTreeMapHeaderPolicy._defaultPolicy;
        }
    }
    public class _DefaultTreeMapHeaderPolicy : ITreeMapHeaderPolicy
    {
        /// <summary>
        /// Headers are shown for every treemap under this policy.
        /// </summary>
        public bool _getHeaderVisible()
        {
            return true;
        }
        public static readonly _DefaultTreeMapHeaderPolicy _defaultPolicy = new _DefaultTreeMapHeaderPolicy();
    }
}
