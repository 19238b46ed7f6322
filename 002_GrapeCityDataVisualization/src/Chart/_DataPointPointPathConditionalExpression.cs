/*
 * Matches a data point by evaluating a point-path expression built from the condition text against
 * the point view; the index and length arguments are ignored.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.TypeScript;

	public class _DataPointPointPathConditionalExpression : IDataPointPointPathConditionalExpression
	{
		private readonly IPointPathExpression pointPathExpression;

		public _DataPointPointPathConditionalExpression(string condition)
		{
			_condition = condition;

			pointPathExpression = new _PointPathExpression(condition);
		}

		public string _condition { get; private set; }

		public bool _isMatched(IPointView pointView, int index, int length)
		{
			if (pointView is IPointPathExpressionAdapter pointPathExpressionAdapter)
			{
				// Only a boolean true counts, and views that are not adapters never match.
				return pointPathExpression._evaluate(pointPathExpressionAdapter) is true;
			}

			return false;
		}
	}
}
