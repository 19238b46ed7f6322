/*
 * Supplies Fourier trendline overlay definitions. Given a plot definition and an option,
 * _buildOverlayDefinition returns a _TrendlineDefinition only when the plot is a bar, line,
 * scatter or area cartesian plot. The option must also be either an IFourierTrendlineOverlayOption
 * or a generic overlay option typed FourierTrendline. In every other case it returns null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _FourierTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Static default instance, built during type initialization through the public
        /// constructor.
        /// </summary>
        public static readonly _FourierTrendlineOverlayPlugin _defaultPlugin = new _FourierTrendlineOverlayPlugin();

        public _FourierTrendlineOverlayPlugin()
        {
            this.name = PluginNames.FourierTrendlineOverlayPlugin;
            this.type = BuildInOverlayTypes.FourierTrendline;
            this.priority = BuildInOverlayPriority.FourierTrendline;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if (plotDefinition is IBarCartesianPlotDefinition
                || plotDefinition is ILineCartesianPlotDefinition
                || plotDefinition is IScatterCartesianPlotDefinition
                || plotDefinition is IAreaCartesianPlotDefinition)
            {
                if (option is IFourierTrendlineOverlayOption)
                {
                    var opt = (IFourierTrendlineOverlayOption)option;
                    return new _TrendlineDefinition(plotDefinition, opt);
                }
                else if (option is IOverlayOption)
                {
                    var opt = option as IOverlayOption;

                    // The match uses string equality against the built-in constant, so any
                    // difference in spelling or casing of the type yields null.
                    if (opt.type == BuildInOverlayTypes.FourierTrendline)
                    {
                        bool? _strictMode = opt is IOptionStrictMode ? ((IOptionStrictMode)opt)._strictMode : null;
                        // The new typed option is built from option.option(), the raw data of the
                        // generic option, together with the strict-mode flag read above.
                        var _opt = new _FourierTrendlineOverlayOption(option.option(), _strictMode);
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
