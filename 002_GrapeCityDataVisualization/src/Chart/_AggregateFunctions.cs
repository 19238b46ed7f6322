/*
 * Builds one table that maps each Aggregate option to the object that computes it, so callers look
 * an aggregate up by key. The shared instance is created on the first call and then reused. Its
 * constructor fills the table once, taking each entry from that aggregate class's own static
 * accessor.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _AggregateFunctions
	{
		static _AggregateFunctions _aggregateFunctions;
		/// <summary>
		/// Synchronized locks the whole method, so two threads calling at the same moment cannot
		/// both see null and build separate tables.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _AggregateFunctions _getDefaultAggregateFunctions()
		{
			if (_aggregateFunctions == null)
			{
				_aggregateFunctions = new _AggregateFunctions();
			}

			return _aggregateFunctions;
		}

		/// <summary>
		/// Set once in the constructor; nothing in this class adds or removes entries afterwards.
		/// </summary>
		private readonly _Map<Aggregate, IAggregate> _aggregateItems;
		public _AggregateFunctions()
		{
			_aggregateItems = _createAggregateFunctions();
		}

		public IAggregate _getAggregateFunction(Aggregate aggregate)
		{
			return _aggregateItems._get(aggregate);
		}

		public List<Aggregate> _getAggregateKeys()
		{
			return _aggregateItems._keys;
		}

		/// <summary>
		/// Protected so a subclass can call it, but it is not virtual, so the constructor always
		/// runs this version.
		/// </summary>
		protected _Map<Aggregate, IAggregate> _createAggregateFunctions()
		{
			var aggregateFunctions = new _Map<Aggregate, IAggregate>();
			aggregateFunctions._set(Aggregate.First, _FirstAggregate._getDefaultAggregate());
			aggregateFunctions._set(Aggregate.Sum, _SumAggregate._getDefaultAggregate());
			aggregateFunctions._set(Aggregate.Count, _CountAggregate._getDefaultAggregate());
			aggregateFunctions._set(Aggregate.Average, _AverageAggregate._getDefaultAggregate());
			// Max and Min are the same class, _CompareAggregate, and differ only in the comparison
			// callback each is built with.
			aggregateFunctions._set(Aggregate.Max, _CompareAggregate._getMaxAggregate());
			aggregateFunctions._set(Aggregate.Min, _CompareAggregate._getMinAggregate());
			aggregateFunctions._set(Aggregate.Range, _RangeAggregate._getDefaultAggregate());
			aggregateFunctions._set(Aggregate.StandardDeviation, _StandardDeviationAggregate._getDefaultAggregate());
			aggregateFunctions._set(Aggregate.Variance, _VarianceAggregate._getDefaultAggregate());
			aggregateFunctions._set(Aggregate.PopulationStandardDeviation, _PopulationStandardDeviationAggregate._getDefaultAggregate());
			aggregateFunctions._set(Aggregate.PopulationVariance, _PopulationVarianceAggregate._getDefaultAggregate());
			aggregateFunctions._set(Aggregate.CountOfAll, _CountOfAllAggregate._getDefaultAggregate());
			aggregateFunctions._set(Aggregate.CountDistinct, _CountDistinctAggregate._getDefaultAggregate());
			aggregateFunctions._set(Aggregate.Last, _LastAggregate._getDefaultAggregate());
			// no aggregate given: the values of a group add up, as the other copy of this class maps it
			aggregateFunctions._set(Aggregate.None, _SumAggregate._getDefaultAggregate());
			return aggregateFunctions;
		}
	}
}
