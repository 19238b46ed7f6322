/*
 * Builds an identifier expression from an expression string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIdentifierExpressionBuilder
    {
        IIdentifierExpression build(string expression);
    }
}
