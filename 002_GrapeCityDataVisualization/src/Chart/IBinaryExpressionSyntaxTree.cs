/*
 * Declares an expression tree node that holds a left and a right operand, each itself an
 * IExpressionSyntaxTree.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBinaryExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _leftOperand { get; }

        IExpressionSyntaxTree _rightOperand { get; }
    }
}
