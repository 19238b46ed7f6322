/*
 * Configures an aggregation transform from a list of aggregations, the fields to group by and a
 * concatenation setting.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{

    public interface IAggregateTransformOption: ITransformOption
    {
        List<IAggregateOption> aggregate { get; set; }
        List<string> groupby { get; set; }
        IConcatOption concat { get; set; }
    }
}
