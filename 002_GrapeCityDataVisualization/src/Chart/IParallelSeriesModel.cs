/*
 * Series model for parallel plots that adds a read-only detail value of DataValueType.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelSeriesModel:ISeriesModel, IViewModel
    {
        DataValueType detail { get; }
    }
}
