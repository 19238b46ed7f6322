/*
 * Declares an element-access syntax node holding the accessed expression and its argument
 * expression.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IElementAccessExpressionSyntaxTree : IExpressionSyntaxTree
	{
		IExpressionSyntaxTree _expression { get; }
		IExpressionSyntaxTree _argumentExpression { get; }
	}
}
