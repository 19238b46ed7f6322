/*
 * Supplies the layout policy for Cartesian coordinate systems of the BelrovanLineChart type. A
 * shared default instance answers interface queries and, when asked to build, checks the view and
 * its definition type before it creates a layout from the plugin's arguments.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class BelrovanLineCartesianCoordinateSystemLayoutPlugin : ICoordinateSystemViewLayoutPolicyBuilder
    {
        public BelrovanLineCartesianCoordinateSystemLayoutPlugin()
        {
            this.name = "BelrovanLineChart";
            this.type = "CartesianCoordinateSystem";
            this.priority = 0;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == this.name || name == nameof(ICoordinateSystemViewLayoutPolicyBuilder))
            {
                return this;
            }
            return null;
        }

        public ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view,
            IConfigPluginOption option)
        {
            var type = view._getCoordinateSystemDefinition()._getType();

            // All three checks must pass. Any other view kind or definition type returns null and
            // no layout is built.
            if (view is ICartesianCoordinateSystemView && view is IXyCartesianCoordinateSystemView && type == "BelrovanLineChart")
            {
                var arguments = option?.arguments;
                var strictMode = (arguments as IOptionStrictMode)?._strictMode;
                // Arguments that already implement the layout option are reused as they are.
                // Otherwise their raw option object is wrapped together with the strict-mode flag,
                // which stays null when the arguments do not carry one.
                var layoutOption = (arguments as ICoordinateSystemLayoutOption) ??
                    new _CoordinateSystemLayoutOption(arguments?.option(), strictMode);
                return new _BelrovanLineCartesianCoordinateSystemLayout(layoutOption);
            }

            return null;
        }

        public static readonly BelrovanLineCartesianCoordinateSystemLayoutPlugin defaultPlugin = new BelrovanLineCartesianCoordinateSystemLayoutPlugin();
    }
}
