/*
 * Looks up the aggregate implementation for an Aggregate option value. The lookup table is built
 * lazily on first use and then reused, and each entry is a shared singleton aggregate object
 * rather than a new instance. Both the key list and single lookups go through getAggregateMap, so
 * every caller sees the same fully filled map.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _AggregateFunctions
	{
		/// <summary>
		/// Null until the first lookup; after that it holds one entry per supported Aggregate
		/// value.
		/// </summary>
		private _Map<GrapeCity.DataVisualization.Options.Aggregate, IAggregate> aggregateMap;
		public GrapeCity.DataVisualization.Chart.IAggregate _getAggregateFunction(GrapeCity.DataVisualization.Options.Aggregate aggregate)
		{
			return this.getAggregateMap()._get(aggregate);
		}
		public System.Collections.Generic.List<GrapeCity.DataVisualization.Options.Aggregate> _getAggregateKeys()
		{
			// Returns the map's own key list, so callers see the supported Aggregate values,
			// including none.
			return this.getAggregateMap()._keys;
		}
		/// <summary>
		/// Builds the map on first call and returns the same map on every later call; the lock is
		/// taken on every call, not only the first.
		/// </summary>
		private _Map<GrapeCity.DataVisualization.Options.Aggregate, IAggregate> getAggregateMap()
		{
			// The lock is static, so all instances, including _defaultAggregateFunctions,
			// serialize map creation.
			lock (_AggregateFunctions.syncRoot)
			{
				if (this.aggregateMap == null)
				{
					_Map<GrapeCity.DataVisualization.Options.Aggregate, IAggregate> map = new _Map<GrapeCity.DataVisualization.Options.Aggregate, IAggregate>();
					map._set(GrapeCity.DataVisualization.Options.Aggregate.first, _FirstAggregate._defaultAggregate);
					// Aggregate.none is served by the sum aggregate, so "no aggregation" still
					// adds up the grouped values.
					map._set(GrapeCity.DataVisualization.Options.Aggregate.none, _SumAggregate._defaultAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.count, _CountAggregate._defaultAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.average, _AverageAggregate._defaultAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.max, _CompareAggregate._maxAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.min, _CompareAggregate._minAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.range, _RangeAggregate._defaultAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.stDev, _StandardDeviationAggregate._defaultAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.var, _VarianceAggregate._defaultAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.stDevP, _PopulationStandardDeviationAggregate._defaultAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.varP, _PopulationVarianceAggregate._defaultAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.countOfAll, _CountOfAllAggregate._defaultAggregate);
					map._set(GrapeCity.DataVisualization.Options.Aggregate.countDistinct, _CountDistinctAggregate._defaultAggregate);
					// The map is assigned only after it is fully filled, so it is never seen
					// half-built.
					this.aggregateMap = map;
				}
				return this.aggregateMap;
			}
		}
		public _AggregateFunctions()
		{
		}
		/// <summary>
		/// Process-wide default instance; its map is built on its first lookup.
		/// </summary>
		public static _AggregateFunctions _defaultAggregateFunctions = new _AggregateFunctions();
		private static readonly object syncRoot = new object();
	}
}
