/*
 * Value with nullable high, low, open and close numbers, plus a nested value of the same type.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHLOCValue : IValue
    {
        IHLOCValue value { get; }

        double? high { get; }
        double? low { get; }
        double? open { get; }
        double? close { get; }
    }
}
