/*
 * Value that holds source and target data values, plus a nested value of the same type.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISourceTargetValue : IValue
    {
        ISourceTargetValue value { get; }

        DataValueType source { get; }
        DataValueType target { get; }
    }
}
