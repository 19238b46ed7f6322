/*
 * Registers a builder under its own name, with the same plugin type as the plain line layout
 * plugin, that returns the mirror EChart XY Cartesian layout policy. It matches only views that
 * are both Cartesian and XY Cartesian, whose layout type is "mirror" and whose coordinate-system
 * definition type is "lineCartesianCoordinateSystem"; all other views get null. queryInterface
 * answers only for "_base" and "_priority".
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// MirrorLineCartesianCoordinateSystem配置文件转换方式布局插件。
    /// </summary>
    public class _MirrorLineCartesianCoordinateSystemLayoutPlugin : ICoordinateSystemViewLayoutPolicyBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// 获取默认的MirrorLineCartesianCoordinateSystem配置文件转换方式布局插件。
        /// </summary>
        public static readonly _MirrorLineCartesianCoordinateSystemLayoutPlugin _defaultPlugin = new _MirrorLineCartesianCoordinateSystemLayoutPlugin();

        /// <summary>
        /// 初始化<see cref="_MirrorLineCartesianCoordinateSystemLayoutPlugin"/>类的新实例。
        /// </summary>
        public _MirrorLineCartesianCoordinateSystemLayoutPlugin()
        {
            this.name = "lineCartesianCoordinateSystemLayoutPolicy_mirror";
            this.type = "chart.coordinateSystemViewLayoutPolicy";
            // double.Epsilon is the smallest positive double, so this priority is above zero by
            // the least amount possible.
            this.priority = double.Epsilon;
        }

        /// <summary>
        /// 获取器和设置器。
        /// 插件名。
        /// </summary>
        public string name { get; private set; }

        /// <summary>
        /// 获取器和设置器。
        /// 插件类型。
        /// </summary>
        public string type { get; private set; }

        /// <summary>
        /// 获取器和设置器。
        /// 插件加载顺序，数字越大，越先加载。
        /// 系统保留[-888888~888888]先后加载顺序，如果要在默认值之前加载，请设置小于-888888的值。
        /// </summary>
        public double priority { get; private set; }

        /// <summary>
        /// 获取接口。
        /// </summary>
        /// <param name="name">接口名称，可选值"_base"、"_priority"。</param>
        /// <returns>接口。</returns>
        public IQueryInterface queryInterface(string name)
        {
            if (name != "_base" && name != "_priority")
            {
                return null;
            }
            return this;
        }

        public Chart.ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, Options.IConfigPluginOption option)
        {
            if (view is ICartesianCoordinateSystemView && view is IXyCartesianCoordinateSystemView)
            {
                // The cast cannot fail because the type test above has already passed.
                IXyCartesianCoordinateSystemView xyView = (IXyCartesianCoordinateSystemView)view;
                // Unlike the plain plugin, this reads the type from _getCoordinateSystemDefinition
                // rather than _getDefinition, and it also requires the "mirror" layout type.
                if (xyView._getLayoutType() == "mirror" && xyView._getCoordinateSystemDefinition()._getType() == "lineCartesianCoordinateSystem")
                {
                    IOption arguments = option?.arguments;
                    bool? strictMode = (arguments is IOptionStrictMode optionStrictMode) ? optionStrictMode._strictMode : null;
                    // Arguments that already are a layout option are reused. Otherwise the
                    // arguments, which are null when option is null, are wrapped together with any
                    // strict-mode flag.
                    ICoordinateSystemLayoutOption coordinateSystemLayoutOption = (arguments is ICoordinateSystemLayoutOption) ? (arguments as ICoordinateSystemLayoutOption) : (new _CoordinateSystemLayoutOption(arguments?.option(), strictMode));
                    return new _EChartMirrorXyCartesianCoordinateSystemViewLayoutPolicy(coordinateSystemLayoutOption);
                }
            }
            return null;
        }
    }
}
