/*
 * Declares a conditional syntax node with a condition subtree plus the subtrees for its true and
 * false branches.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IConditionalExpressionSyntaxTree : IExpressionSyntaxTree
	{
		IExpressionSyntaxTree _condition { get; }
		IExpressionSyntaxTree _trueExpression { get; }
		IExpressionSyntaxTree _falseExpression { get; }
	}
}
