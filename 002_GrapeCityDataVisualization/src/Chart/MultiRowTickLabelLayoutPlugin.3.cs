/*
 * Supplies a multi-row tick label layout policy, and only for horizontal line axes; every other
 * axis gets null. The row count comes from the plugin arguments, and is 2 when no row is set. A
 * shared default instance is exposed, and queryInterface answers only to the builder and
 * IQueryInterface names.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class MultiRowTickLabelLayoutPlugin : ITickLabelLayoutPolicyBuilder, IQueryInterface, IPlugin
    {
        public MultiRowTickLabelLayoutPlugin()
        {
            this.name = "_BuiltInMultiRowTickLabelLayout";
            this.type = "tickLabelLayoutPolicy";
            this.priority = 0;
        }

        public static readonly MultiRowTickLabelLayoutPlugin defaultPlugin = new MultiRowTickLabelLayoutPlugin();

        public ITickLabelLayoutPolicy _buildTickLabelLayoutPolicy(IAxisView axis, IConfigPluginOption option)
        {
            if (axis._getDefinition()._orientation == Orientation.Horizontal)
            {
                if (axis is ILineAxisView lineAxis)
                {
                    // With no option, o is null, so strictMode takes its type's default and the
                    // wrapper is built from a null option.
                    IOption o = (option != null) ? option.arguments : null;
                    var strictMode = (o is IOptionStrictMode strictModeOption) ? strictModeOption._strictMode : default;

                    // Arguments that already implement the row option are used as they are;
                    // otherwise they are wrapped together with the strict mode flag.
                    var option1 = (o is IMultiRowTickLabelLayoutPluginOption option2) ? option2 : new _MultiRowTickLabelLayoutPluginOption(o?.option(), strictMode);

                    // Example: when row is unset the policy uses 2 rows; when row is 3 it uses 3.
                    return new _MultiRowTickLabelLayoutPolicy(option1.row == null ? 2 : option1.row.Value);
                }
            }
            return null;
        }


        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Only the names IQueryInterface and ITickLabelLayoutPolicyBuilder return this; any other
        /// name, IPlugin included, returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                //IQueryInterface
                case nameof(IQueryInterface):
                case nameof(ITickLabelLayoutPolicyBuilder):
                    return this;
            }
            return null;
        }
    }
}
