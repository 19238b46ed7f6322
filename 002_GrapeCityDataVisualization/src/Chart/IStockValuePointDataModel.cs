/*
 * Cartesian value point data model that carries the four stock values as raw data values.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface IStockValuePointDataModel : ICartesianValuePointDataModel
    {
        DataValueType high { get; }
        DataValueType low { get; }
        DataValueType open { get; }
        DataValueType close { get; }
    }
}
