/*
 * Supplies a tick label layout policy that spreads labels over several rows, but only for
 * y-oriented line axes; every other axis gets null. The plugin registers under a fixed name, the
 * tick label layout policy builder type and priority 0, and answers interface queries with itself.
 * Row settings come from the plugin arguments, which are wrapped in a
 * _MultiRowTickLabelLayoutPluginOption when they do not already implement the option interface.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class MultiRowTickLabelLayoutPlugin : ITickLabelLayoutPolicyBuilder
    {
        public readonly static MultiRowTickLabelLayoutPlugin defaultPlugin = new MultiRowTickLabelLayoutPlugin();

        public MultiRowTickLabelLayoutPlugin()
        {
            name = "c7dbac92-8694-4782-ad2e-5d2222b168e9";
            type = _Constants.plugin_type_tickLabelLayoutPolicyBuilder;
            priority = 0;
        }

        public ITickLabelLayoutPolicy _buildTickLabelLayoutPolicy(IAxisView axis, Options.IConfigPluginOption option)
        {
            // Both conditions must hold, so a y axis that is not an ILineAxisView also gets null.
            if (axis._getDefinition()._orientation == AxisOrientation.y && axis is ILineAxisView)
            {
                var arguments = option != null ? option.arguments : null;
                var strictMode = arguments is IOptionStrictMode ? ((IOptionStrictMode)arguments)._strictMode : null;
                // Arguments that already implement the option interface are used as they are;
                // otherwise their raw option is wrapped, passing along the strict mode flag when
                // the arguments carry one.
                var multiRowTickLabelLayoutPluginOption = arguments is IMultiRowTickLabelLayoutPluginOption ? (IMultiRowTickLabelLayoutPluginOption)arguments :
                new _MultiRowTickLabelLayoutPluginOption(arguments != null ? arguments.option() : null, strictMode);

                // An unset row count falls back to 2 rows.
                return new _MultiRowTickLabelLayoutPolicy(multiRowTickLabelLayoutPluginOption.row.HasValue ? multiRowTickLabelLayoutPluginOption.row.Value : 2);
            }

            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Only the builder interface and the generic plugin interface are served; any other
            // name yields null.
            if ((name == _Constants.plugin_interface_tickLabelLayoutPolicyBuilder) ||
                (name == _Constants.plugin_interface_plugin))
            {
                return this;
            }

            return null;
        }


    }

}
