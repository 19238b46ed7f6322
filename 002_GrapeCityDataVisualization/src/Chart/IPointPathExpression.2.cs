/*
 * Expression evaluated against an adapter that supplies point path property values.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointPathExpression
    {
        object _evaluate(IPointPathExpressionAdapter adapter);
    }
}
