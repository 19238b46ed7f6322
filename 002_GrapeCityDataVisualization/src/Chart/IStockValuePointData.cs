/*
 * Stock point data that redeclares high, low, open and close as raw data values, each paired with
 * a getter that returns a nullable double.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface IStockValuePointData : ICartesianPointData
    {
        new DataValueType high { get; }
        new DataValueType low { get; }
        new DataValueType open { get; }
        new DataValueType close { get; }

        double? _getHigh();
        double? _getLow();
        double? _getOpen();
        double? _getClose();
    }
}
