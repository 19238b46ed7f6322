/*
 * Value with nullable high, low, open and close; value is typed as IHLOCValue itself.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHLOCValue : IValue, IQueryInterface
    {
        IHLOCValue value { get; }
        double? high { get; }
        double? low { get; }
        double? open { get; }
        double? close { get; }
    }
}
