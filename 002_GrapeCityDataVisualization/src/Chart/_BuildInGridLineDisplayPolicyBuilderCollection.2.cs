/*
 * Keeps one shared, lazily built set of grid line display policy builders and chooses how grid
 * lines are shown. The static accessor creates the shared instance once with an empty list.
 * _gridLineDisplayPolicy asks each builder from _objects for a policy, takes the first that is not
 * null, and otherwise falls back to the default display policy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;

    public class _BuildInGridLineDisplayPolicyBuilderCollection : _BuildInObjectCollection<IGridLineDisplayPolicyBuilder>
    {
        /// <summary>
        /// This type string ends in "Builder", unlike the other builder collections, so plugins and
        /// options must use this exact text to be matched.
        /// </summary>
        public const string _pluginType = "GridLineDisplayPolicyBuilder";

        private static _BuildInGridLineDisplayPolicyBuilderCollection _defaultCollection;

        /// <summary>
        /// Synchronized lets only one thread create the shared instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInGridLineDisplayPolicyBuilderCollection _defaultBuildInGridLineDisplayPolicyBuilders()
        {
            if (_defaultCollection is object)
            {
                return _defaultCollection;
            }
            _defaultCollection = new _BuildInGridLineDisplayPolicyBuilderCollection(new List<IGridLineDisplayPolicyBuilder>(), _BuildInGridLineDisplayPolicyBuilderCollection._pluginType);
            return _defaultCollection;
        }
        public _BuildInGridLineDisplayPolicyBuilderCollection(List<IGridLineDisplayPolicyBuilder> objects, string type) : base(objects,type)
        {
        }

        protected override IGridLineDisplayPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IGridLineDisplayPolicyBuilder)
            {
                return plugin as IGridLineDisplayPolicyBuilder;
            }
            return null;
        }
        /// <summary>
        /// The fallback is a static readonly instance that is always set, so this method never
        /// returns null. Builders get no arguments, so their choice cannot depend on the axis.
        /// </summary>
        public IGridLineDisplayPolicy _gridLineDisplayPolicy(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            foreach (var p in this._objects(pluginOptions, pluginCollection))
            {
                // Builders are called without the axis or the options.
                var policy = p.item._buildGridLineDisplayPolicy();
                if (policy != null)
                {
                    return policy;
                }
            }
            return _DefaultGridLineDisplayPolicy._defaultGridLineDisplayPolicy;
        }
    }
}
