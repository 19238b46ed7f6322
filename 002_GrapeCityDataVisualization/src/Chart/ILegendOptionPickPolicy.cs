/*
 * Finds the legend option for a plot definition and legend type, and keeps a list of options to
 * merge.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendOptionPickPolicy
    {
        List<ILegendOption> _mergeOptions { get; }

        ILegendOption _findLegendOption(IPlotDefinition plotDefinition, LegendType type);
    }
}
