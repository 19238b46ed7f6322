/*
 * Keeps one shared, lazily created collection of render-API builders and uses it to find a render
 * operation by name. renderApi walks the builders, together with their option entries, that the
 * base collection yields for the given plugin options and plugin collection. It returns the first
 * non-null result, so the order the base supplies decides which builder wins. _convert accepts
 * only plugins that implement IRenderApiBuilder.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;
using ts = GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using util = GrapeCity.DataVisualization.Chart._Utility;

using opt = GrapeCity.DataVisualization.Options;
using date = System.DateTime;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInRenderApiBuilderCollection : _BuildInObjectCollection<IRenderApiBuilder>
    {
        private static _BuildInRenderApiBuilderCollection _buildInRenderApiBuildersInstance;
        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads cannot both create an
        /// instance. The collection starts with no built-in builders and the "RenderApi" plugin
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInRenderApiBuilderCollection _buildInRenderApiBuilders()
        {
            if (_buildInRenderApiBuildersInstance == null)
            {
                _buildInRenderApiBuildersInstance = new _BuildInRenderApiBuilderCollection(new List<IRenderApiBuilder>(), _pluginType);
            }
            return _buildInRenderApiBuildersInstance;
        }

        public const string _pluginType = "RenderApi";

        public _BuildInRenderApiBuilderCollection(List<IRenderApiBuilder> objects, string type)
            :base(objects, type)
        {
           
        }

        protected override IRenderApiBuilder _convert(IPlugin plugin)
        {
            if (plugin is IRenderApiBuilder)
            {
                // Any other plugin yields null.
                return plugin as IRenderApiBuilder;
            }
            return null;
        }

        public IRenderApi renderApi(string api, List<Options.IConfigPluginOption> pluginOptions = null, PluginCollection pluginCollection = null)
        {
            foreach (var _buildInObjectInfo in this._objects(pluginOptions, pluginCollection))
            {
                var renderApi = _buildInObjectInfo.item.buildRenderApi(api, _buildInObjectInfo.option);
                // A builder that does not handle this name returns null, and the search moves on
                // to the next one. If no builder handles it, the method returns null.
                if (renderApi != null)
                {
                    return renderApi;
                }
            }
            return null;
        }
    }
}
