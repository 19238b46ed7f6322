/*
 * Resolves the view layout for a view model from the layout builders selected by the plugin
 * options. Unlike its sibling collections it has no shared static instance, so callers construct
 * instances themselves.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInViewLayoutBuilderCollection: _BuildInObjectCollection<IViewLayoutBuilder>
    {
        public const string _pluginType = "ViewLayout";

        public _BuildInViewLayoutBuilderCollection(List<IViewLayoutBuilder> objects, string type) : base(objects, type)
        {
        }

        override protected IViewLayoutBuilder _convert(IPlugin plugin)
        {
            return (plugin is IViewLayoutBuilder) ? plugin as IViewLayoutBuilder : null;
        }

        /// <summary>
        /// Returns the first non-null layout as a plain IQueryInterface, or null when no builder
        /// produces one.
        /// </summary>
        public IQueryInterface _viewLayout(IViewModel owner, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var item in _objects(options,pluginCollection))
            {
                var viewLayout = item.item.buildViewLayout(owner);
                if (viewLayout != null) return viewLayout;
            }
            return null;
        }
    }
}
