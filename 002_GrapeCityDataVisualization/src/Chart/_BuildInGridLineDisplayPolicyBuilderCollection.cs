/*
 * Picks the policy that decides whether grid lines are drawn. The shared collection starts empty
 * and registers under _pluginType rather than a CollectionNames entry. Candidates are the builders
 * that _objects yields for the plugin options. The first non-null policy wins, and otherwise the
 * built-in default policy is returned, so the result is never null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public class _BuildInGridLineDisplayPolicyBuilderCollection : _BuildInObjectCollection<IGridLineDisplayPolicyBuilder>
    {
        /// <summary>
        /// Shared instance, created on first use.
        /// </summary>
        private static _BuildInGridLineDisplayPolicyBuilderCollection _defaultInstance;

        public const string _pluginType = "GridLineDisplayPolicyBuilder";

        /// <summary>
        /// Synchronized on the type so that concurrent first calls create only one instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInGridLineDisplayPolicyBuilderCollection _defaultBuildInGridLineDisplayPolicyBuilders()
        {
            if (_defaultInstance == null)
            {
                _defaultInstance = new _BuildInGridLineDisplayPolicyBuilderCollection(
                    new List<IGridLineDisplayPolicyBuilder>(),
                    _pluginType);
            }

            return _defaultInstance;
        }

        public _BuildInGridLineDisplayPolicyBuilderCollection(List<IGridLineDisplayPolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins of any other kind map to null.
        /// </summary>
        protected override IGridLineDisplayPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IGridLineDisplayPolicyBuilder)
                return plugin as IGridLineDisplayPolicyBuilder;

            return null;
        }

        public IGridLineDisplayPolicy _gridLineDisplayPolicy(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            foreach (var bobj in _objects(pluginOptions, pluginCollection))
            {
                // Grid line builders take no arguments, so unlike the axis label builders their
                // choice cannot depend on the axis or the options.
                IGridLineDisplayPolicy displayPolicy = bobj.item._buildGridLineDisplayPolicy();
                if (displayPolicy != null)
                {
                    return displayPolicy;
                }
            }

            // Fallback used when no builder supplies a policy.
            return _DefaultGridLineDisplayPolicy._defaultGridLineDisplayPolicy;
        }
    }
}
