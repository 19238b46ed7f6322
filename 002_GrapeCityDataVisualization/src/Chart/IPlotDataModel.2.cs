/*
 * Plot data model that adds a read-only dictionary of extra values keyed by string.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDataModel : IDataModel
    {
        System.Collections.Generic.Dictionary<string, DataValueType> extends { get; }
    }
}
