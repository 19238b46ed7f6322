/*
 * Syntax tree node for element access: a target expression and an argument expression.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IElementAccessExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _expression { get; }
        IExpressionSyntaxTree _argumentExpression { get; }
    }
}
