/*
 * Collects the builders that turn a coordinate system type and alignment into a coordinate system
 * definition, reading them from plugins of the coordinate system plugin type. A single default
 * collection is created on first request and shared after that. To build a definition, the
 * builders are asked one by one, the first non-null result is returned, and if none gives one an
 * invalid property value error carrying the type is thrown.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 建立坐标系的多个建立器
    /// </summary>
    public class _BuildInCoordinateSystemDefinitionBuilderCollection : _BuildInObjectCollection<ICoordinateSystemDefinitionBuilder>
    {
        /// <summary>
        /// 插件类型
        /// </summary>
        public const string _pluginType = "CoordinateSystem";

        /// <summary>
        /// 默认情况下的建立坐标系的多个建立器
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCoordinateSystemDefinitionBuilderCollection _defaultBuildInCoordinateSystemBuilders()
        {
            // Synchronized on a static method locks on the type, so concurrent first calls still
            // create only one default collection.
            if (_defaultBuildInCoordinateSystemBuilder == null)
            {
                // The default starts with an empty builder list and is tagged with the built-in
                // coordinate system plugin type passed to the base collection.
                _defaultBuildInCoordinateSystemBuilder = new _BuildInCoordinateSystemDefinitionBuilderCollection(new List<ICoordinateSystemDefinitionBuilder>(), _NChartConstructPluginType.General_CoordinateSystem_BuildIn);
            }
            return _defaultBuildInCoordinateSystemBuilder;
        }
        private static _BuildInCoordinateSystemDefinitionBuilderCollection _defaultBuildInCoordinateSystemBuilder;


        public _BuildInCoordinateSystemDefinitionBuilderCollection(List<ICoordinateSystemDefinitionBuilder> objects, string type) : base(objects, type) { }

        /// <summary>
        /// Any plugin that does not implement the builder interface converts to null.
        /// </summary>
        protected override ICoordinateSystemDefinitionBuilder _convert(IPlugin plugin)
        {
            if (plugin is ICoordinateSystemDefinitionBuilder)
            {
                return plugin as ICoordinateSystemDefinitionBuilder;
            }
            return null;
        }



        /// <summary>
        /// 建立坐标系，参数分别为：布局定义、类型、水平对齐、垂直对齐、选项、插件集
        /// </summary>
        /// <param name="layoutDefinition"></param>
        /// <param name="type"></param>
        /// <param name="hAlign"></param>
        /// <param name="vAlign"></param>
        /// <param name="options"></param>
        /// <param name="pluginCollection"></param>
        /// <returns></returns>
        public ICoordinateSystemDefinition _coordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            // Builders are tried in the order the base collection yields them, so an earlier
            // builder wins whenever it returns a definition.
            foreach (var item in _objects(options, pluginCollection))
            {
                var result = item.item._buildCoordinateSystemDefinition(layoutDefinition, type, hAlign, vAlign);
                if (result != null)
                {
                    return result;
                }
            }
            // Reached when no builder returns a definition, including when there are no builders
            // at all.
            throw new RuntimeError(ErrorCode._ChartBase_InvalidPropertyValue, type);
        }
    }
}
