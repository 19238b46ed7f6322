/*
 * Holds the condition text of a point path step, fixed at construction; the path builder creates
 * it for a wildcard token.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;
namespace GrapeCity.DataVisualization.Chart
{
	public class _DataPointPointPathConditionalExpression : IDataPointPointPathConditionalExpression
	{
		public _DataPointPointPathConditionalExpression(string condition)
		{
			_condition = condition;
		}

		private string? _conditionm__ = default;
		public string? _condition
		{
			get
			{
				return _conditionm__;
			}

			private set
			{
				_conditionm__ = value;
			}
		}
	}
}
