/*
 * Keeps one shared, lazily built set of view render builders and asks them in turn for a renderer
 * for a view. The default set holds a single bar cartesian point renderer under the type "CS".
 * _viewRender walks the builders the base collection yields for the given options and plugins, and
 * returns the first renderer any builder agrees to build.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInViewRenderBuilderCollection : _BuildInObjectCollection<IViewRenderBuilder>
    {
        private static _BuildInViewRenderBuilderCollection _defaultBuildInViewRenderBuildersField = null;

        public const string _pluginType = "ViewRender";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one default collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInViewRenderBuilderCollection _defaultBuildInViewRenderBuilders()
        {
            if (_defaultBuildInViewRenderBuildersField == null)
            {
                _defaultBuildInViewRenderBuildersField = new _BuildInViewRenderBuilderCollection(new List<IViewRenderBuilder>()
                {
                    new _DefaultBarCartesianPointViewRender() as IViewRenderBuilder
                }, "CS");
            }
            return _defaultBuildInViewRenderBuildersField;
        }

        public _BuildInViewRenderBuilderCollection(List<IViewRenderBuilder> objects,string type) : base(objects,type)
        {
        }

        protected override IViewRenderBuilder _convert(IPlugin plugin)
        {
            if (plugin is IViewRenderBuilder)
            {
                return plugin as IViewRenderBuilder;
            }

            return null;
        }


        public IViewRender _viewRender(string type, IView owner, List<Options.IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {

            // The first non-null renderer wins, and null comes back when no builder accepts the
            // type and owner.
            foreach (var item in this._objects(options, pluginCollection))
            {
                var renderBuilder = item.item;
                IViewRender viewRender = renderBuilder._buildViewRender(type, owner, (item.option));
                if (viewRender != null)
                    return viewRender;
            }
            return null;
        }
    }
}
