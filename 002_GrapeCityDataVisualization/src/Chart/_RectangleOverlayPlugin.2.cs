/*
 * Plugin that builds rectangle overlay definitions for bar, line, scatter and area cartesian
 * plots. It accepts a typed rectangle option as is, or a generic overlay option whose type is
 * "rectangle", which it wraps in a rectangle option first. Name, type and priority are set once in
 * the constructor and have private setters, and _defaultPlugin gives a shared instance.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 矩形强调插件
    /// </summary>
    public class _RectangleOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// 矩形强调插件默认实例
        /// </summary>
        public static readonly _RectangleOverlayPlugin _defaultPlugin = new _RectangleOverlayPlugin();

        private string _name;
        private string _type;
        private double _priority;

        /// <summary>
        /// construct
        /// </summary>
        public _RectangleOverlayPlugin()
        {
            // An empty name and zero priority; the type comes from the built-in overlay builder
            // collection, so this plugin is registered under that plugin type.
            name = "";
            priority = 0;
            type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
        }

        /// <summary>
        /// 构建覆盖图形定义
        /// </summary>
        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Other plot kinds, such as a plot that is not one of these four cartesian types, get
            // null, so no rectangle overlay is made for them.
            if ((plotDefinition is IBarCartesianPlotDefinition)
                || (plotDefinition is ILineCartesianPlotDefinition)
                || (plotDefinition is IScatterCartesianPlotDefinition)
                || (plotDefinition is IAreaCartesianPlotDefinition))
            {
                // A typed rectangle option is passed straight to the definition.
                if (option is IRectangleOverlayOption)
                {
                    var option1 = option as IRectangleOverlayOption;

                    return new _RectangleAnnotationDefinition(plotDefinition, option1);
                }
                else if (option is IOverlayOption)
                {
                    var option2 = option as IOverlayOption;

                    // The type match is exact and case-sensitive, so a value like "Rectangle"
                    // returns null.
                    if (option2.type == "rectangle")
                    {
                        bool? strictMode = null;
                        // Strict mode is copied only when the option carries it; otherwise it
                        // stays null.
                        if ((option2 as IOptionStrictMode) != null)
                        {
                            strictMode = ((IOptionStrictMode)option2)._strictMode;
                        }
                        // The wrapper is built from the generic option's raw option() value, so
                        // the definition always receives a rectangle option.
                        return new _RectangleAnnotationDefinition(plotDefinition, new _RectangleOverlayOption(option.option(), strictMode));
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 名称?
        /// </summary>
        public string name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;
            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public string type
        {
            get
            {
                return _type;
            }
            private set
            {
                _type = value;
            }
        }

        /// <summary>
        /// 优先级
        /// </summary>
        public double priority
        {
            get
            {
                return _priority;
            }
            private set
            {
                _priority = value;
            }
        }

        /// <summary>
        /// 接口查询
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            // Returns this plugin only when asked for IOverlayDefinitionBuilder; every other name
            // gives null.
            if (name == nameof(IOverlayDefinitionBuilder)
                || name == "IOverlayDefinitionBuilder")
            {
                return this;
            }

            return null;
        }
    }
}
