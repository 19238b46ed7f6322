/*
 * Expression that is evaluated against an adapter which supplies point path property values.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointPathExpression
    {
        object _evaluate(IPointPathExpressionAdapter adapter);
    }
}
