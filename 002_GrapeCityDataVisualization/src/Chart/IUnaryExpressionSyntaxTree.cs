/*
 * Expression syntax tree node with a single operand subtree.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IUnaryExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _operand { get; }
    }
}
