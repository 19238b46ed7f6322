/*
 * Bundles plot options, config, data sets and transforms into one option object.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface IDvOption : IOption
    {
        List<IPlotOption> plots { get; set; }
        IConfigOption config { get; set; }
        List<IDataOption> data { get; set; }
        List<ITransformOption> transform { get; set; }
    }
}
