/*
 * Builds the chart view renderer for a point by asking view render builders in turn. A lazily
 * created shared default collection holds one bar cartesian point builder under the "ViewRender"
 * plugin type. _viewRender walks the builders that the base class yields for the given options and
 * plugins, and returns the first renderer any of them produces. _convert keeps only plugins that
 * are view render builders.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInViewRenderBuilderCollection : _BuildInObjectCollection<IViewRenderBuilder>
    {
        public _BuildInViewRenderBuilderCollection(List<IViewRenderBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one shared instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInViewRenderBuilderCollection _defaultBuildInViewRenderBuilders()
        {
            if (defaultBuildInViewRenderBuilders == null)
            {
                defaultBuildInViewRenderBuilders = new _BuildInViewRenderBuilderCollection(new List<IViewRenderBuilder>
                {
                    new _DefaultBarCartesianPointViewRender()
                }, _pluginType);
            }

            return defaultBuildInViewRenderBuilders;
        }

        public IViewRender _viewRender(string type, IView owner, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            // Builders are tried in order and the first non-null renderer wins; null comes back
            // when no builder handles the type.
            foreach (var objectInfo in _objects(options, pluginCollection))
            {
                var viewRender = objectInfo.item._buildViewRender(type, owner, objectInfo.option);
                if (viewRender != null)
                {
                    return viewRender;
                }
            }

            return null;
        }

        protected override IViewRenderBuilder _convert(IPlugin plugin)
        {
            if (plugin is IViewRenderBuilder)
            {
                return plugin as IViewRenderBuilder;
            }

            return null;
        }

        public const string _pluginType = "ViewRender";
        private static _BuildInViewRenderBuilderCollection defaultBuildInViewRenderBuilders;
    }
}
