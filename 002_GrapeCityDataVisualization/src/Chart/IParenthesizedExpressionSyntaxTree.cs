/*
 * Syntax tree node for a parenthesized expression, holding the inner expression it wraps.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //(a)
    public interface IParenthesizedExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _expression { get; }
    }
}
