/*
 * Pairs a plot option with its list of axis options.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotOptionWithAxisOptions
    {
        IPlotOption _plotOption { get; }
        List<IAxisOption> _axisOptions { get; }
    }
}
