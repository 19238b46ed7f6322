/*
 * Holds an expression string for a coordinate value, fixed at construction because the setter is
 * private.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;
namespace GrapeCity.DataVisualization.Chart
{
	public class _CoordinateValueExpression : ICoordinateValueExpression
	{
		public _CoordinateValueExpression(string expression)
		{
			_expression = expression;
		}

		private string _expressionm__ = default;
		/// <summary>
		/// Stored as given; _CoordinateValueExpressionBuilder passes text already stripped of
		/// whitespace.
		/// </summary>
		public string _expression
		{
			get
			{
				return _expressionm__;
			}

			private set
			{
				_expressionm__ = value;
			}
		}
	}
}
