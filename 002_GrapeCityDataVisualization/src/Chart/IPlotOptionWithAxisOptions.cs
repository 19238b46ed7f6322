/*
 * Pairs a plot option with a list of axis options.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotOptionWithAxisOptions
    {
        IPlotOption _plotOption { get; }
        List<IAxisOption> _axisOptions { get; }
    }
}
