/*
 * Holds the builders that turn layout options into layout definitions, drawn from the collection's
 * own objects and from plugins. A single default instance is created on first request and shared
 * afterwards. To create a layout, the builders are tried in the order the base collection yields
 * them, and the first non-null result wins. When none produces one, a plot list layout is used
 * instead.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Plugin;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 坐标系的构造信息的内建构造器集合。
    /// </summary>
    public class _BuildInLayoutDefinitionBuilderCollection
        :
        _BuildInObjectCollection<ILayoutDefinitionBuilder>
    {
        //类型
        public const string _pluginType = "Layout";

        /// <summary>
        /// Shared instance that is filled lazily by _defaultBuildInLayoutBuilders.
        /// </summary>
        private static _BuildInLayoutDefinitionBuilderCollection _layoutDefinitionBuilders;

        /// <summary>
        /// 获取默认的构建器集合。
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLayoutDefinitionBuilderCollection _defaultBuildInLayoutBuilders() {
            // The method is synchronized, so concurrent first calls cannot create two instances.
            if(_layoutDefinitionBuilders == null) {
                // The default instance starts with an empty builder list under the default key.
                _layoutDefinitionBuilders = new _BuildInLayoutDefinitionBuilderCollection(new List<ILayoutDefinitionBuilder>(), _Constants.defaultKey);
            }
            return _layoutDefinitionBuilders;
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public _BuildInLayoutDefinitionBuilderCollection(List<ILayoutDefinitionBuilder> objects, string type) : base(objects, type) {

        }

        /// <summary>
        /// 从插件中获取布局定义构建器。
        /// </summary>
        protected override ILayoutDefinitionBuilder _convert(IPlugin plugin) {
            // The base collection uses this to turn a plugin into a builder. A plugin that is not
            // a layout builder yields null.
            if(plugin is ILayoutDefinitionBuilder) {
                return plugin as ILayoutDefinitionBuilder;
            }
            return null;
        }

        /// <summary>
        /// 创建布局定义。
        /// </summary>
        public ILayoutDefinition _layoutDefinition(
            ILayoutListDefinition definition,
            ILayoutEncodingOption option,
            List<IPlotOption> plotOptions,
            List<IAxisOption> axisOptions,
            List<IConfigPluginOption> options
        ) {
            // Candidates come from the base collection, given the plugin options and the
            // definition's plugin collection.
            foreach(var i in this._objects(options, definition._pluginCollection)) {
                var layoutDefinition = i.item._buildLayoutDefinition(definition, option, plotOptions, axisOptions);
                // A builder signals that it does not handle this option by returning null, and the
                // next builder is then tried.
                if(layoutDefinition != null) {
                    return layoutDefinition;
                }
            }

            // This fallback also covers the case where there are no candidates at all. A null is
            // passed as the last argument.
            return new _PlotListLayoutDefinition(definition, plotOptions, axisOptions, null);
        }
    }
}
