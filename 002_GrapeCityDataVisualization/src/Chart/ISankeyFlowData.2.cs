/*
 * Point data for one sankey flow: source, target, value and a nullable weight.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyFlowData : IPointData
    {
        Options.DataValueType _source { get; }
        Options.DataValueType _target { get; }
        Options.DataValueType _value { get; }
        double? _weight { get; }
    }
}
