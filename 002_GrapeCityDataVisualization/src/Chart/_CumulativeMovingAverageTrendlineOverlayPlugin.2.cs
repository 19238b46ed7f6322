/*
 * Builds the overlay definition for a cumulative-moving-average trendline and reports itself as
 * both a plugin option and an overlay builder. Only bar, line, scatter or area cartesian plots get
 * a definition. The option is used directly if it is already the specific trendline option type. A
 * generic overlay option tagged "cummovingavg" is first rewrapped with its raw option and
 * strict-mode flag.
 */
namespace GrapeCity.DataVisualization.Chart;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

public class _CumulativeMovingAverageTrendlineOverlayPlugin : IOverlayDefinitionBuilder
{
    public string name { get; private set; }
    public string type { get; private set; }
    public double priority { get; private set; }

    public _CumulativeMovingAverageTrendlineOverlayPlugin()
    {
        // Name and type carry the same identifier string.
        this.name = "@grapecity/wijmo.chart.plugin.trendline.cma";
        this.type = "@grapecity/wijmo.chart.plugin.trendline.cma";
        this.priority = 0;
    }
    public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IOption option, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption)
    {
        // The empty branch accepts the four cartesian plot kinds; any other plot yields no
        // overlay.
        if (plotDefinition is IBarCartesianPlotDefinition ||
            plotDefinition is ILineCartesianPlotDefinition ||
            plotDefinition is IScatterCartesianPlotDefinition ||
            plotDefinition is IAreaCartesianPlotDefinition)
        {
        }
        else
        {
            return null;
        }
        if (option is ICumulativeMovingAverageTrendlineOverlayOption)
        {
            var opt = (ICumulativeMovingAverageTrendlineOverlayOption)option;
            return new _TrendlineDefinition(plotDefinition, opt);
        }
        if (option is IOverlayOption)
        {
            var opt = option as IOverlayOption;
            if (opt.type == "cummovingavg")
            {
                // Strict mode stays null when the option does not expose it, rather than
                // defaulting to false.
                var strictMode = (option as IOptionStrictMode) == null ? null as bool? : (option as IOptionStrictMode)._strictMode;
                return new _TrendlineDefinition(plotDefinition, new GrapeCity.DataVisualization.Options._CumulativeMovingAverageTrendlineOverlayOption(
                         option.option(),
                         strictMode
                     )
                );
            }
        }
        return null;
    }
    public IQueryInterface queryInterface(string name)
    {
        // Any other interface name returns null, so callers can probe for unsupported
        // capabilities.
        if (name != Constants.PLUGIN_OPTION && name != Constants.OVERLAY_BUILDER)
        {
            return null;
        }
        return this;
    }

    /// <summary>
    /// Shared stateless instance, so no per-use construction is needed.
    /// </summary>
    public static readonly _CumulativeMovingAverageTrendlineOverlayPlugin _defaultPlugin = new _CumulativeMovingAverageTrendlineOverlayPlugin();
}
