/*
 * Point path expression that carries a condition string for matching points.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataPointPointPathConditionalExpression : IDataPointPointPathExpression
    {
        string _condition { get; }
    }
}
