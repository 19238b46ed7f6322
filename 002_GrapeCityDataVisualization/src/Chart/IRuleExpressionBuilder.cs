/*
 * Builds a rule expression from an expression string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRuleExpressionBuilder
    {
        IRuleExpression build(string expression);
    }
}
