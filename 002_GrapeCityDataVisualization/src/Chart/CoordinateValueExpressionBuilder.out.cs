// Copies kept out of the build, moved unchanged from CoordinateValueExpressionBuilder.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.TypeScript;

	public class _CoordinateValueExpression : ICoordinateValueExpression
	{
		public _CoordinateValueExpression(string expression)
		{
			this._expression = expression;
		}

		public string _expression { get; private set; }
	}
}
