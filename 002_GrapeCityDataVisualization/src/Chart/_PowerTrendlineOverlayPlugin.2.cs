/*
 * Chooses a power trendline overlay for a plot. When the plot is a bar, line, scatter or area
 * Cartesian definition, and the option either implements IPowerTrendlineOverlayOption or is an
 * IOverlayOption typed "powerTrendline", it returns a _TrendlineDefinition pairing the plot with
 * that option. Otherwise it returns null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PowerTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _PowerTrendlineOverlayPlugin()
        {
            // name holds the same string that the generic branch matches against the option type.
            this.name = "powerTrendline";
            this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            this.priority = 0;
        }
    
		public static readonly _PowerTrendlineOverlayPlugin _defaultPlugin = new _PowerTrendlineOverlayPlugin();

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if (plotDefinition is IBarCartesianPlotDefinition || 
                plotDefinition is ILineCartesianPlotDefinition ||
                plotDefinition is IScatterCartesianPlotDefinition ||
                plotDefinition is IAreaCartesianPlotDefinition)
            {
                if (option is IPowerTrendlineOverlayOption)
                {
                    var cur = option as IPowerTrendlineOverlayOption;
                    return new _TrendlineDefinition(plotDefinition, cur);
                }
                else if (option is IOverlayOption && (option as IOverlayOption).type == "powerTrendline")
                {
                    var cur = option as IOverlayOption;
                    // When the option carries no strict-mode interface, strictMode stays null; for
                    // example, a plain IOverlayOption gives null, and one reporting true gives
                    // true.
                    bool? strictMode = cur is IOptionStrictMode ? (cur as IOptionStrictMode)._strictMode : default(bool?);
                    return new _TrendlineDefinition(plotDefinition, new _PowerTrendlineOverlayOption(option.option(), strictMode));
                }
            }

            return null;
        }

        public string name{get; private set;}
        public string type { get; private set;}
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Only the two listed interface names resolve, so asking for "IQueryInterface" itself
            // returns null.
            return (name == "IPlugin" || name == "IOverlayDefinitionBuilder") ? this : null;
        }
    }
}
