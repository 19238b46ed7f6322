/*
 * Stock point data that holds high, low, open and close as DataValueType and, through the getters,
 * as nullable doubles.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IStockValuePointData : ICartesianPointData, IPointData, IQueryInterface
    {

        DataValueType high { get; }
        DataValueType low { get; }
        DataValueType open { get; }
        DataValueType close { get; }

        double? _getHigh();
        double? _getLow();
        double? _getOpen();
        double? _getClose();

    }
}
