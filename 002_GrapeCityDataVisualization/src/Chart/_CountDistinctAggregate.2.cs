/*
 * Counts how many different non-null bound values occur, keeping the values already seen in a map
 * during a single pass.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _CountDistinctAggregate : IAggregate
	{
		public GrapeCity.DataVisualization.Options.DataValueType _aggregate(System.Collections.Generic.List<object> items, IBinding<GrapeCity.DataVisualization.Options.DataValueType> binding)
		{
			// A fresh counter and map on every call keep values seen in one aggregation out of the
			// next, which matters because this aggregate is a shared singleton.
			GrapeCity.DataVisualization.Chart._CountDistinctAggregate.DistinctCounter counter = new GrapeCity.DataVisualization.Chart._CountDistinctAggregate.DistinctCounter();
			counter.seenValues = new _Map<GrapeCity.DataVisualization.Options.DataValueType, int?>();
			return (GrapeCity.DataVisualization.Options.DataValueType)GrapeCity.DataVisualization.Chart._AggregateUtility._reduce<double?>(items, binding, new AggregateReduceCallback<double?>(counter.count), new double?(0.0));
		}
		public _CountDistinctAggregate()
		{
		}
		public static readonly GrapeCity.DataVisualization.Chart._CountDistinctAggregate _defaultAggregate = new GrapeCity.DataVisualization.Chart._CountDistinctAggregate();
		private sealed class DistinctCounter
		{
			public _Map<GrapeCity.DataVisualization.Options.DataValueType, int?> seenValues;
			public DistinctCounter()
			{
			}
			/// <summary>
			/// Adds one only the first time a value appears; duplicates and nulls leave the total
			/// unchanged. Example: a, a, null, b gives 2.
			/// </summary>
			internal double? count(double? total, GrapeCity.DataVisualization.Options.DataValueType value)
			{
				if (value != null)
				{
					int? seen = this.seenValues._get(value);
					// An entry of 1 marks a value already counted.
					if (seen.GetValueOrDefault() == 1 && seen != null)
					{
						return total;
					}
					this.seenValues._set(value, 1);
					return new double?(total.Value + 1.0);
				}
				return total;
			}
		}
	}
}
