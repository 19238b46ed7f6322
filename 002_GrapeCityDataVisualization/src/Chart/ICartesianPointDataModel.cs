/*
 * Cartesian point data model that adds a detail value.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPointDataModel : IPointDataModel
    {
        DataValueType detail { get; }
    }
}
