/*
 * Picks the view size policy for a layout view, falling back to a default policy that leaves sizes
 * unchanged. The shared collection is created lazily and seeded with one _DefaultViewSizePolicy,
 * which is a builder as well as a policy.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInViewSizeBuilderCollection : _BuildInObjectCollection<IViewSizePolicyBuilder>
    {
        private static _BuildInViewSizeBuilderCollection _defaultViewSizePolicyBuildersField;

        public const string _pluginType = "ViewSizePolicy";

        /// <summary>
        /// Synchronized locks on the type, so the single seeded instance is built once and reused
        /// by every later call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInViewSizeBuilderCollection _defaultBuildInViewSizeBuilders()
        {
            if(_defaultViewSizePolicyBuildersField == null)
            {
                _defaultViewSizePolicyBuildersField = new _BuildInViewSizeBuilderCollection(
                   new List<IViewSizePolicyBuilder> { new _DefaultViewSizePolicy() }, _pluginType
                );
            }

            return _defaultViewSizePolicyBuildersField;
        }

        public _BuildInViewSizeBuilderCollection(List<IViewSizePolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        override protected IViewSizePolicyBuilder _convert(IPlugin plugin)
        {
            return (plugin is IViewSizePolicyBuilder) ? plugin as IViewSizePolicyBuilder : null;
        }

        /// <summary>
        /// The first non-null build result wins. The fallback is a fresh _DefaultViewSizePolicy
        /// rather than the seeded one, and it is returned even when the default builder declined
        /// because the layout view is not a plots pane. The result is therefore never null.
        /// </summary>
        public IViewSizePolicy _viewSizePolicy(ILayoutView layoutView, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var item in _objects(options, pluginCollection))
            {
                var viewSizePolicy = item.item.build(layoutView);
                if (viewSizePolicy != null) return viewSizePolicy;
            }
            return new _DefaultViewSizePolicy();
        }

    }
}
