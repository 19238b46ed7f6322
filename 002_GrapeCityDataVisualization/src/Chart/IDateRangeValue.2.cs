/*
 * Declares a date range value with lower and upper dates, whose value property returns the same
 * interface type.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDateRangeValue : IValue, IQueryInterface
	{
		IDateRangeValue value { get; }
		Date lower { get; }
		Date upper { get; }
	}
}
