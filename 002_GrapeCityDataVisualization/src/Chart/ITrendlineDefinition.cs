/*
 * Overlay definition for trendlines with a plugin builder, chart and plot configuration, legend
 * support and an optional density.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITrendlineDefinition : IOverlayDefinition,
        IWithPluginObjectBuilder, IWithDvConfigOption, IWithPlotConfigOption, ILegendOverlayDefinition
    {
        double? _getDensity();
    }
}
