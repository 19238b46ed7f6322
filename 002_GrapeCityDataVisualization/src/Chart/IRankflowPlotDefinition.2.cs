/*
 * RankflowPlotDefinition:
 *  - definition of `Rankflow` plot.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Parallel plot definition for rankflow plots that also brings plot area, legend and palette
    /// color contracts; _getRankflowOption returns its rankflow options.
    /// </summary>
    public interface IRankflowPlotDefinition :
        IParallelPlotDefinition,
        IWithDvConfigOption,
        IWithPlotAreaOption,
        IWithLegendOptionPicker,
        IWithPaletteColorProvider
    {
        IRankflowOption _getRankflowOption();
    }
}
