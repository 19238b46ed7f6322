/*
 * Cartesian point model with nullable high, low, open and close values.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStockValuePointModel : ICartesianPointModel
    {
        double? high { get; }
        double? low { get; }
        double? open { get; }
        double? close { get; }
    }
}
