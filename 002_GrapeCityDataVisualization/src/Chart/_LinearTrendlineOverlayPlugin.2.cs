/*
 * Turns linear trendline overlay options into _TrendlineDefinition objects for bar, line, scatter
 * and area cartesian plots. A typed ILinearTrendlineOverlayOption is passed straight through. A
 * generic IOverlayOption typed LinearTrendline is first rebuilt as a
 * _LinearTrendlineOverlayOption, and all other inputs give null. The plugin also reports its name,
 * overlay type and priority, fixed by the constructor, and answers interface queries with itself.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _LinearTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly _LinearTrendlineOverlayPlugin _defaultPlugin = new _LinearTrendlineOverlayPlugin();

        public _LinearTrendlineOverlayPlugin()
        {
            this.name = PluginNames.LinearTrendlineOverlayPlugin;
            this.type = BuildInOverlayTypes.LinearTrendline;
            // Priority is read from BuildInOverlayPriority rather than computed, so each trendline
            // plugin shown carries its own constant.
            this.priority = BuildInOverlayPriority.LinearTrendline;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if (plotDefinition is IBarCartesianPlotDefinition
                || plotDefinition is ILineCartesianPlotDefinition
                || plotDefinition is IScatterCartesianPlotDefinition
                || plotDefinition is IAreaCartesianPlotDefinition)
            {
                // A null option fails both is checks and reaches the final return null, as does a
                // null plot definition at the test above.
                if (option is ILinearTrendlineOverlayOption)
                {
                    var opt = (ILinearTrendlineOverlayOption)option;
                    return new _TrendlineDefinition(plotDefinition, opt);
                }
                else if (option is IOverlayOption)
                {
                    var opt = option as IOverlayOption;
                    if (opt.type == BuildInOverlayTypes.LinearTrendline)
                    {
                        bool? _strictMode = opt is IOptionStrictMode ? ((IOptionStrictMode)opt)._strictMode : null;
                        var _opt = new _LinearTrendlineOverlayOption(option.option(), _strictMode);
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
