/*
 * Builds the layout policy for XY Cartesian coordinate system views, and acts as a plugin with a
 * fixed name, type and priority that are set once in the constructor.
 * _buildCoordinateSystemViewLayoutPolicy checks the view and its definition type, then turns the
 * plugin option's arguments into a layout option for an
 * _EChartXyCartesianCoordinateSystemViewLayoutPolicy. queryInterface exposes this instance for two
 * interface names.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineCartesianCoordinateSystemLayoutPlugin : ICoordinateSystemViewLayoutPolicyBuilder, IQueryInterface, IPlugin
    {
        public _LineCartesianCoordinateSystemLayoutPlugin()
        {
            name = "_lineCartesianCoordinateSystemLayoutPlugin";
            type = _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._pluginType;
            priority = 1.0;
        }
        /// <summary>
        /// A policy is built only when the view is an XY Cartesian view and its definition's type
        /// string equals _XyCartesianCoordinateSystemDefinition._type; every other case falls
        /// through to null.
        /// </summary>
        public ICoordinateSystemViewLayoutPolicy? _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, IConfigPluginOption? option)
        {
            string type = view._getCoordinateSystemDefinition()._getType();
            if (view is ICartesianCoordinateSystemView)
            {
                if (view is IXyCartesianCoordinateSystemView)
                {
                    if (type == _XyCartesianCoordinateSystemDefinition._type)
                    {
                        // A null plugin option gives null arguments, so the layout option below is
                        // built from a null option and a null strict flag.
                        IOption? arguments = option == null ? null : option.arguments;

                        // Strict mode stays null unless the arguments implement IOptionStrictMode.
                        bool? strict = (arguments is IOptionStrictMode) ? ((IOptionStrictMode)arguments)._strictMode : null;
                        ICoordinateSystemLayoutOption layoutOption;
                        // Arguments that already are a layout option are used as they are, and
                        // anything else is wrapped.
                        if (arguments is ICoordinateSystemLayoutOption)
                        {
                            layoutOption = (ICoordinateSystemLayoutOption)((object)arguments);
                        }
                        else
                        {
                            layoutOption = new _CoordinateSystemLayoutOption((arguments == null ? null : arguments.option()), strict);
                        }
                        return new _EChartXyCartesianCoordinateSystemViewLayoutPolicy(layoutOption);
                    }
                }
            }

            return null;
        }
        private string _name;
        public string name
        {
            get => _name;
            private set => _name = value;
        }

        private string _type;
        public string type
        {
            get => _type;
            private set => _type = value;
        }

        private double _priority;
        public double priority
        {
            get => _priority;
            private set => _priority = value;
        }

        /// <summary>
        /// Only these two names return this instance; any other name, including "IQueryInterface",
        /// gives null.
        /// </summary>
        public IQueryInterface? queryInterface(string name)
        {
            if (name == "ICoordinateSystemViewLayoutPolicyBuilder" || name == "IPlugin")
            {
                return this;
            }

            return null;
        }

        public static readonly _LineCartesianCoordinateSystemLayoutPlugin _defaultPlugin = new _LineCartesianCoordinateSystemLayoutPlugin();
    }
}
