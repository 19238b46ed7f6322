/*
 * Point data for one sankey flow, with its source, target and value as data values and an optional
 * weight.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyFlowData : IPointData
    {
        DataValueType _source { get; }

        DataValueType _target { get; }

        DataValueType _value { get; }

        double? _weight { get; }
    }
}
