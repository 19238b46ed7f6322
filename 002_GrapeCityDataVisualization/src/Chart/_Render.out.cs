// Copies kept out of the build, moved unchanged from _Render.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// A collection of plugins of type RenderApi that build render APIs. renderApi asks each
    /// builder in turn for the named API.
    /// </summary>
    public class _BuildInRenderApiBuilderCollection : _BuildInObjectCollection<IRenderApiBuilder>
    {
        private static _BuildInRenderApiBuilderCollection? _objCollection = null;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInRenderApiBuilderCollection _buildInRenderApiBuilders()
        {
            // Made on the first call with an empty list. The Synchronized attribute locks the
            // static method, so concurrent first calls create a single instance.
            if (_objCollection == null)
                _objCollection = new _BuildInRenderApiBuilderCollection(new List<IRenderApiBuilder>(), _pluginType);

            return _objCollection;
        }

        public _BuildInRenderApiBuilderCollection(List<IRenderApiBuilder> objects, string type) :
            base(objects, type)
        {
        }

        protected override IRenderApiBuilder? _convert(IPlugin plugin)
        {
            // Only plugins that implement IRenderApiBuilder are kept; any other plugin maps to
            // null.
            if (plugin is IRenderApiBuilder)
                return plugin as IRenderApiBuilder;

            return null;
        }

        public const string _pluginType = "RenderApi";

        public IRenderApi? renderApi(string api, List<IConfigPluginOption>? pluginOptions = null, PluginCollection? pluginCollection = null)
        {
            // _objects pairs each builder with its option, taking the given plugin options and
            // plugin collection into account.
            var list = _objects(pluginOptions, pluginCollection);
            foreach (var objInfo in list)
            {
                var obj_api = objInfo.item;
                var renderApi = obj_api.buildRenderApi(api, objInfo.option);
                // The first builder that returns an API wins, so the order of the list decides
                // which builder serves an api name. Null is returned when no builder does.
                if (renderApi != null)
                    return renderApi;
            }

            return null;
        }
    }
}
