/*
 * Holds one plot option together with its list of axis options, both set once by the constructor
 * and read-only from outside through private setters.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotOptionWithAxisOptions : IPlotOptionWithAxisOptions
    {
        public _PlotOptionWithAxisOptions(IPlotOption plotOption, List<IAxisOption> axisOptions)
        {
            _plotOption = plotOption;
            _axisOptions = axisOptions;
        }

        public IPlotOption _plotOption { get; private set; }
        public List<IAxisOption> _axisOptions { get; private set; }
    }
}
