/*
 * Decides whether an exponential moving average trendline overlay can be attached to a plot and,
 * if so, wraps the plot and a typed option in a _TrendlineDefinition. _buildOverlayDefinition
 * accepts only bar, line, scatter and area cartesian plot definitions. A typed option is used as
 * given, while a generic overlay option is first rebuilt into a typed one. queryInterface exposes
 * the same instance under the builder and plugin names.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _ExponentialMovingAverageTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// One shared instance is created when the type is first initialized, and its name, type
        /// and priority come from the constructor.
        /// </summary>
        public static readonly _ExponentialMovingAverageTrendlineOverlayPlugin _defaultPlugin = new _ExponentialMovingAverageTrendlineOverlayPlugin();

        public _ExponentialMovingAverageTrendlineOverlayPlugin()
        {
            this.name = PluginNames.ExponentialMovingAverageTrendlineOverlayPlugin;
            this.type = BuildInOverlayTypes.ExponentialMovingAverageTrendline;
            this.priority = BuildInOverlayPriority.ExponentialMovingAverageTrendline;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if (plotDefinition is IBarCartesianPlotDefinition
                || plotDefinition is ILineCartesianPlotDefinition
                || plotDefinition is IScatterCartesianPlotDefinition
                || plotDefinition is IAreaCartesianPlotDefinition)
            {
                // The typed check runs first, so a typed option is wrapped without its type string
                // being compared.
                if (option is IExponentialMovingAverageTrendlineOverlayOption)
                {
                    var opt = (IExponentialMovingAverageTrendlineOverlayOption)option;
                    return new _TrendlineDefinition(plotDefinition, opt);
                }
                else if (option is IOverlayOption)
                {
                    var opt = option as IOverlayOption;
                    if (opt.type == BuildInOverlayTypes.ExponentialMovingAverageTrendline)
                    {
                        // Strict mode is carried over only when the generic option implements
                        // IOptionStrictMode; otherwise null is passed to the new option.
                        bool? _strictMode = opt is IOptionStrictMode ? ((IOptionStrictMode)opt)._strictMode : null;
                        var _opt = new _ExponentialMovingAverageTrendlineOverlayOption(option.option(), _strictMode);
                        return new _TrendlineDefinition(plotDefinition, _opt);
                    }
                }
            }
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == PluginQueryInterfaceNames.OverlayDefinitionBuilder || name == PluginQueryInterfaceNames.Plugin)
            {
                return this;
            }
            return null;
        }
    }
}
