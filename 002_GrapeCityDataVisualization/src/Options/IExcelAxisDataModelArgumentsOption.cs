/*
 * Adds a get-only list of plot names to the axis data model arguments.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface IExcelAxisDataModelArgumentsOption : IAxisDataModelArgumentsOption
    {
        List<string> plots { get; }
    }
}
