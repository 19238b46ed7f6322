/*
 * Holds the registry of adorner-render builders and picks a renderer for a given type.
 * _adornerRender walks the builders that _objects yields for the given plugin options and
 * collection, and returns the first non-null renderer. If no builder gives one, it falls back to
 * the shared built-in marker renderer, so it never returns null. _convert narrows plugins to those
 * that implement the builder interface. The default instance starts with an empty list and is
 * tagged with the "AdornerRender" plugin type.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _BuildInAdornerRenderBuilderCollection
    /// </summary>
    public class _BuildInAdornerRenderBuilderCollection : _BuildInObjectCollection<IAdornerRenderBuilder>
    {
        /// <summary>
        /// Lazily created instance, shared by every caller of _defaultBuildInAdornerRenderBuilders.
        /// </summary>
        private static _BuildInAdornerRenderBuilderCollection _buildInAdornerRenderBuildersInstance;
        /// <summary>
        /// _pluginType
        /// </summary>
        public const string _pluginType = "AdornerRender";

        /// <summary>
        /// _defaultBuildInAdornerRenderBuilders
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInAdornerRenderBuilderCollection _defaultBuildInAdornerRenderBuilders()
        {
            // Because the method is synchronized, the null check and the creation happen together
            // and only one instance is made.
            if (_buildInAdornerRenderBuildersInstance == null)
            {
                _buildInAdornerRenderBuildersInstance = new _BuildInAdornerRenderBuilderCollection(new List<IAdornerRenderBuilder>(), _pluginType);
            }

            return _buildInAdornerRenderBuildersInstance;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="objects"></param>
        /// <param name="type"></param>
        public _BuildInAdornerRenderBuilderCollection(List<IAdornerRenderBuilder> objects, string type) : base(objects, type) { }

        /// <summary>
        /// _convert
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        protected override IAdornerRenderBuilder _convert(IPlugin plugin)
        {
            // Plugins of any other kind map to null.
            if (plugin is IAdornerRenderBuilder)
            {
                return plugin as IAdornerRenderBuilder;
            }

            return null;
        }

        /// <summary>
        /// _adornerRender
        /// </summary>
        /// <param name="type"></param>
        /// <param name="options"></param>
        /// <param name="pluginCollection"></param>
        /// <returns></returns>
        public IAdornerRender _adornerRender(string type, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            // The order of _objects sets the priority: the first builder that returns a renderer
            // wins.
            foreach (var item in _objects(options, pluginCollection))
            {
                var adornerRender = item.item.buildAdornerRender(type);
                if (adornerRender != null)
                {
                    return adornerRender;
                }
            }

            // Fallback used when the list is empty or every builder returned null for this type.
            return _BuildInAdornerRender._buildInAdornerRender;
        }
    }
}
