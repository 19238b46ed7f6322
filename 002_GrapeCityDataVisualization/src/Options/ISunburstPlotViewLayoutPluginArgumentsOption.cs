/*
 * Declares plugin arguments with one nullable radius that may be left unset.
 */
using System;

namespace GrapeCity.DataVisualization.Options
{
    public interface ISunburstPlotViewLayoutPluginArgumentsOption : IOption
    {
        /// arc radius.
        System.Nullable<double> radius { get; set; }

    }
}
