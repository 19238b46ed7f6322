/*
 * Builds a layout policy only for XY Cartesian coordinate system views whose definition type is
 * "belrovanLine". Every other view gets null. The plugin arguments are reused as the layout option
 * when they already implement ICoordinateSystemLayoutOption; otherwise they are wrapped in a new
 * option made from their raw option and strict-mode flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The default implementation of coordinate system view layout policy for belrovan line chart.
    /// </summary>
    public class BelrovanLineCartesianCoordinateSystemLayoutPlugin : ICoordinateSystemViewLayoutPolicyBuilder
    {
        public ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, Options.IConfigPluginOption option)
        {
            // The type is read up front, but it only matters after both interface checks pass, and
            // it must match exactly, including case.
            var type = view._getDefinition()._getType();
            if (view is ICartesianCoordinateSystemView)
            {
                if (view is IXyCartesianCoordinateSystemView)
                {
                    if (type == "belrovanLine")
                    {
                        var optionArguments = option?.arguments;
                        // strictMode is null when there are no arguments or they don't implement
                        // IOptionStrictMode, and it is passed on unchanged.
                        var strictMode = (optionArguments as IOptionStrictMode)?._strictMode;
                        // When option or its arguments are null, the layout option is built from a
                        // null raw option and a null strict mode.
                        var layoutOption = (optionArguments is Options.ICoordinateSystemLayoutOption) ? (Options.ICoordinateSystemLayoutOption)optionArguments :
                            new Options._CoordinateSystemLayoutOption(optionArguments?.option(), strictMode);

                        return new _BelrovanLineCartesianCoordinateSystemLayout(layoutOption);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// name and type stay empty strings and priority stays 0, because nothing in this class
        /// assigns them.
        /// </summary>
        public string name { get; private set; } = "";

        public string type { get; private set; } = "";

        public double priority { get; private set; }

        /// <summary>
        /// The default instance of <see cref="BelrovanLineCartesianCoordinateSystemLayoutPlugin"/>.
        /// </summary>
        public static readonly BelrovanLineCartesianCoordinateSystemLayoutPlugin defaultPlugin = new BelrovanLineCartesianCoordinateSystemLayoutPlugin();

        public IQueryInterface queryInterface(string name)
        {
            // The names are compared exactly, so any other spelling returns null.
            if(name == "ICoordinateSystemViewLayoutPolicyBuilder" || name == "IPlugin")
            {
                return this;
            }

            return null;
        }
    }
}
