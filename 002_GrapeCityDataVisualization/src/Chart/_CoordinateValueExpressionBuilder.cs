/*
 * Validates raw text and wraps it in a coordinate value expression, giving default for null or
 * rejected text.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;
namespace GrapeCity.DataVisualization.Chart
{
	public class _CoordinateValueExpressionBuilder
	{
		public ICoordinateValueExpression _build(string? expression)
		{
			if (expression == null)
			{
				return default;
			}
			// All whitespace is removed first, so " 1 . 5 " becomes "1.5" before the check.
			var trimmedExpr = expression.replace(new RegExp(@"\s+", "g"), "");

			// Accepts only an unsigned integer, a decimal with optional integer part such as ".5",
			// or a single "-".
			if (new RegExp(@"^(((\d+)|(\d*\.\d+))|(-))$").test(trimmedExpr))
			{
				return new _CoordinateValueExpression(trimmedExpr);
			}
			return default;
		}


		public static readonly _CoordinateValueExpressionBuilder _defaultBuilder = new _CoordinateValueExpressionBuilder();
	}
}
