/*
 * Supplies the hover behavior policy for a plot. A lazily created, shared collection of builders
 * is asked in order, and the shared default policy is used when none of them produces one.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInHoverBehaviorPolicyBuilderCollection : _BuildInObjectCollection<IHoverBehaviorPolicyBuilder>
    {
        private static _BuildInHoverBehaviorPolicyBuilderCollection _defaultBuildInHoverBehaviorPolicyPluginsField;

        public const string _pluginType = "HoverBehaviorPolicy";

        /// <summary>
        /// Locks on the type, so the empty collection is created only once even under concurrent
        /// first calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInHoverBehaviorPolicyBuilderCollection _defaultBuildInHoverBehaviorPolicyPlugins()
        {
            if (_defaultBuildInHoverBehaviorPolicyPluginsField == null)
            {
                _defaultBuildInHoverBehaviorPolicyPluginsField = new _BuildInHoverBehaviorPolicyBuilderCollection(
                   new List<IHoverBehaviorPolicyBuilder> { }, _pluginType
                );
            }

            return _defaultBuildInHoverBehaviorPolicyPluginsField;
        }

        public _BuildInHoverBehaviorPolicyBuilderCollection(List<IHoverBehaviorPolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// A plugin of any other kind converts to null.
        /// </summary>
        override protected IHoverBehaviorPolicyBuilder _convert(IPlugin plugin)
        {
            return (plugin is IHoverBehaviorPolicyBuilder) ? plugin as IHoverBehaviorPolicyBuilder : null;
        }

        /// <summary>
        /// The first non-null policy wins. Callers never get null from here, because the fallback
        /// is the static _DefaultHoverBehaviorPolicy._defaultPolicy, the same instance on every
        /// fallback.
        /// </summary>
        public IHoverBehaviorPolicy _hoverBehaviorPolicy(IPlotDefinition plotDefinition, List<Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var item in _objects(pluginOptions, pluginCollection))
            {
                var hoverBehaviourPolicy = item.item._buildHoverBehaviorPolicy(plotDefinition);
                if (hoverBehaviourPolicy != null) return hoverBehaviourPolicy;
            }
            return _DefaultHoverBehaviorPolicy._defaultPolicy;
        }
    }
}
