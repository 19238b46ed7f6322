/*
 * Builds the swing mirror layout policy for XY Cartesian views. The view's layout type must match
 * the swing layout constant and its definition type must be "cartesian"; every other view gets
 * null. The plugin option's arguments are turned into an ICoordinateSystemLayoutOption, and the
 * returned policy is built from that option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SwingLineCartesianCoordinateSystemLayoutPlugin : ICoordinateSystemViewLayoutPolicyBuilder, IQueryInterface, IPlugin
    {
        public static readonly _SwingLineCartesianCoordinateSystemLayoutPlugin _defaultPlugin = new _SwingLineCartesianCoordinateSystemLayoutPlugin();

        public _SwingLineCartesianCoordinateSystemLayoutPlugin()
        {
            this.name = "_swingxycartesianview";
            this.type = "ptr";
            this.priority = 10.0;
        }

        public ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, IConfigPluginOption option)
        {
            // The XY check below already implies the Cartesian one. Failing either check falls
            // through to null.
            if (view is ICartesianCoordinateSystemView)
            {
                if (view is IXyCartesianCoordinateSystemView)
                {
                    var layoutView = view as IXyCartesianCoordinateSystemView;
                    if (layoutView._getLayoutType() == _SwingXyCartesianCoordinateSystemConstants._layoutType && layoutView._getCoordinateSystemDefinition()._getType() == "cartesian")
                    {
                        // A null option leaves the arguments null, which makes strict mode null
                        // and passes a null option value to the new layout option.
                        var arguments = option != null ? option.arguments : null;
                        // Strict mode stays null, rather than false, when the arguments do not
                        // carry it.
                        var isStrict = arguments is IOptionStrictMode ? (bool?)(arguments as IOptionStrictMode)._strictMode : null;
                        // Arguments that already are a layout option are used unchanged. Otherwise
                        // a new option wraps their option value and the strict flag.
                        var coordinateSystemLayoutOption = arguments is ICoordinateSystemLayoutOption ? (ICoordinateSystemLayoutOption)arguments : new _CoordinateSystemLayoutOption(arguments?.option(), isStrict);
                        return new _EChartSwingMirrorXyCartesianCoordinateSystemViewLayoutPolicy(coordinateSystemLayoutOption);
                    }
                }
            }

            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        /// <summary>
        /// Answers only the plugin and policy manager names, with itself.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "PluginManager" || name == "PolicyManager")
                return this;

            return null;
        }
    }


}
