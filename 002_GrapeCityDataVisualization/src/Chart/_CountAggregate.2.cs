/*
 * Counts the non-null bound values, flattening nested item arrays, and returns the count as a
 * number.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _CountAggregate : IAggregate
	{
		public GrapeCity.DataVisualization.Options.DataValueType _aggregate(System.Collections.Generic.List<object> items, IBinding<GrapeCity.DataVisualization.Options.DataValueType> binding)
		{
			// Starts at 0 and adds one for each non-null leaf value. Example: [1, null, [2, 3]]
			// gives 3, and an empty list gives 0.
			return (GrapeCity.DataVisualization.Options.DataValueType)GrapeCity.DataVisualization.Chart._AggregateUtility._reduce<double?>(items, binding, delegate(double? count, GrapeCity.DataVisualization.Options.DataValueType value)
			{
				if (value != null)
				{
					return new double?(count.Value + 1.0);
				}
				return count;
			}, new double?(0.0));
		}
		public _CountAggregate()
		{
		}
		public static readonly GrapeCity.DataVisualization.Chart._CountAggregate _defaultAggregate = new GrapeCity.DataVisualization.Chart._CountAggregate();
	}
}
