/*
 * Cartesian point model that carries both an upper and a lower data value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianRangePointModel : ICartesianPointModel
    {
        Options.DataValueType upper { get; }
        Options.DataValueType lower { get; }
    }
}
