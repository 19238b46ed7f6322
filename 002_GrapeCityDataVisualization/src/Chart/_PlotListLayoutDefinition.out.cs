// Copies kept out of the build, moved unchanged from _PlotListLayoutDefinition.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    ///<summary>
    ///_PlotOptionWithAxisOptions
    ///</summary>
    public class _PlotOptionWithAxisOptions : IPlotOptionWithAxisOptions
    {
        ///<summary>
        /// constructor
        ///</summary>
        ///<param name="plotOption"></param>
        ///<param name="axisOptions"></param>
        public _PlotOptionWithAxisOptions(IPlotOption plotOption, List<IAxisOption> axisOptions)
        {
            _plotOption = plotOption;
            _axisOptions = axisOptions;
        }

        ///<inheritdoc/>
        public IPlotOption _plotOption { get; private set; }

        ///<inheritdoc/>
        public List<IAxisOption> _axisOptions { get; private set; }
    }
}
