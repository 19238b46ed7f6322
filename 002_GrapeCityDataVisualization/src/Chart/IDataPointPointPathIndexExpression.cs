/*
 * Point path expression that selects a point by one numeric index.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataPointPointPathIndexExpression : IDataPointPointPathExpression
    {
        double _index { get; }
    }
}
