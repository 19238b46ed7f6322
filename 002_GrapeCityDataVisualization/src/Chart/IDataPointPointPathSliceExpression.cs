/*
 * Point path expression with start, end and step, each nullable and so optional.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataPointPointPathSliceExpression : IDataPointPointPathExpression
    {
        double? _start { get; }
        double? _end { get; }
        double? _step { get; }
    }
}
