/*
 * Keeps one shared, lazily created collection of adorner-render builders, and picks an adorner
 * renderer from the plugins it can see. _convert admits only plugins that are adorner-render
 * builders. _adornerRender asks each builder yielded by _objects in turn and returns the first
 * non-null renderer. When no builder offers one, it falls back to the built-in renderer, so
 * callers always get a usable renderer.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @hidden
     * @private
     */
    public class _BuildInAdornerRenderBuilderCollection : _BuildInObjectCollection<IAdornerRenderBuilder>
    {
        /// <summary>
        /// Created on first request by _defaultBuildInAdornerRenderBuilders and shared after that.
        /// </summary>
        private static _BuildInAdornerRenderBuilderCollection _defaultBuildInAdornerRenderBuilderCollection = null;

        /**
        *  @ignore
        */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInAdornerRenderBuilderCollection _defaultBuildInAdornerRenderBuilders()
        {
            if (_defaultBuildInAdornerRenderBuilderCollection == null)
            {
                // The default collection starts with an empty builder list and an empty type
                // string, so only the options and plugin collection passed later can supply
                // builders.
                _defaultBuildInAdornerRenderBuilderCollection = new _BuildInAdornerRenderBuilderCollection(
                    new List<IAdornerRenderBuilder>(),
                    "");
            }
            return _defaultBuildInAdornerRenderBuilderCollection;
        }

        /**
         * @hidden
         * @private
         */
        public const string _pluginType = "AdornerRender";

        public _BuildInAdornerRenderBuilderCollection(List<IAdornerRenderBuilder> objects, string type) : base(objects, type)
        {

        }

        /// <summary>
        /// Any plugin that is not an adorner-render builder converts to null.
        /// </summary>
        protected override IAdornerRenderBuilder _convert(IPlugin plugin)
        {
            if (plugin is IAdornerRenderBuilder)
            {
                return (plugin as IAdornerRenderBuilder);
            }
            return null;
        }

        /// <summary>
        /// Builders are tried in the order _objects yields them, and the first non-null result
        /// wins. Later builders are never asked.
        /// </summary>
        public IAdornerRender _adornerRender(string type, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var objectInfo in _objects(options, pluginCollection))
            {
                var adornerRenderBuilder = objectInfo.item;

                var chartAdornerRender = adornerRenderBuilder.buildAdornerRender(type);

                if (chartAdornerRender != null)
                {
                    return chartAdornerRender;
                }
            }
            // Used when no builder produced a renderer, including when options and
            // pluginCollection supply no builders at all.
            return _BuildInAdornerRender._buildInAdornerRender;
        }
    }
}
