/*
 * Computes the mean of the bound values as their sum divided by the count that
 * _CountNumberAggregate returns.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _AverageAggregate : IAggregate
	{
		public GrapeCity.DataVisualization.Options.DataValueType _aggregate(System.Collections.Generic.List<object> items, IBinding<GrapeCity.DataVisualization.Options.DataValueType> binding)
		{
			GrapeCity.DataVisualization.Options.DataValueType count = GrapeCity.DataVisualization.Chart._CountNumberAggregate._defaultAggregate._aggregate(items, binding);
			// With no counted values the result is 0 rather than a division by zero.
			if (count == (GrapeCity.DataVisualization.Options.DataValueType)0.0)
			{
				return (GrapeCity.DataVisualization.Options.DataValueType)0.0;
			}
			// Example: values 2, 4, 6 give sum 12 and count 3, so the result is 4.
			return (GrapeCity.DataVisualization.Options.DataValueType)((double)GrapeCity.DataVisualization.Chart._SumAggregate._defaultAggregate._aggregate(items, binding) / (double)count);
		}
		public _AverageAggregate()
		{
		}
		public static readonly GrapeCity.DataVisualization.Chart._AverageAggregate _defaultAggregate = new GrapeCity.DataVisualization.Chart._AverageAggregate();
	}
}
