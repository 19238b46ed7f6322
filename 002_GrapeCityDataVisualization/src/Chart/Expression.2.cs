/*
 * Declares an expression that carries its source text, and a syntax tree node identified by its
 * kind.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IExpression
	{
		string _expression { get; }
	}

	public interface IExpressionSyntaxTree
	{
		SyntaxTreeKind _kind { get; }
	}
}
