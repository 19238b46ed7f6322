/*
 * Keeps a lazily created, shared collection of tick label layout policy builders and picks a
 * policy for an axis view from them. A caller gets the shared collection from _defaultBuilders,
 * then calls _tickLabelLayoutPolicy with the axis view and its plugin options. Builders are tried
 * in the order _objects yields them, each with its own option, and the first non-null policy is
 * used. Unlike the coordinate system collection, it falls back to a default policy rather than
 * null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;

    // Collection of the tick label layout policy builders (plugins of type "tickLabelLayoutPolicy") that line axes ask for their policy.
    public class _BuildInTickLabelLayoutPolicyBuilderCollection : _BuildInObjectCollection<ITickLabelLayoutPolicyBuilder>
    {
        public const string _pluginType = "tickLabelLayoutPolicy";

        private static _BuildInTickLabelLayoutPolicyBuilderCollection _defaultCollection;

        /// <summary>
        /// Synchronized locks on the type, so two threads cannot both see a null field and each
        /// create an instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInTickLabelLayoutPolicyBuilderCollection _defaultBuilders()
        {
            if (_defaultCollection is object)
            {
                return _defaultCollection;
            }
            _defaultCollection = new _BuildInTickLabelLayoutPolicyBuilderCollection(new List<ITickLabelLayoutPolicyBuilder>(), _BuildInTickLabelLayoutPolicyBuilderCollection._pluginType);
            return _defaultCollection;
        }

        public _BuildInTickLabelLayoutPolicyBuilderCollection(List<ITickLabelLayoutPolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override ITickLabelLayoutPolicyBuilder _convert(IPlugin plugin)
        {
            // Plugins that are not tick label layout policy builders map to null.
            if (plugin is ITickLabelLayoutPolicyBuilder)
            {
                return plugin as ITickLabelLayoutPolicyBuilder;
            }
            return null;
        }

        public ITickLabelLayoutPolicy _tickLabelLayoutPolicy(IAxisView axisView, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var objectInfo in this._objects(options, pluginCollection))
            {
                var policy = objectInfo.item._buildTickLabelLayoutPolicy(axisView, objectInfo.option);
                if (policy != null)
                {
                    return policy;
                }
            }
            // A new _DefaultTickLabelLayoutPolicy is created on each call that finds no policy, so
            // this method never returns null.
            return new _DefaultTickLabelLayoutPolicy();
        }
    }
}
