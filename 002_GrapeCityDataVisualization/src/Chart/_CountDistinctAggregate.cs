/*
 * Counts how many different non-null bound values occur, using a map as the set of values already
 * seen.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _CountDistinctAggregate : IAggregate
	{
		static IAggregate _defaultAggregate;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IAggregate _getDefaultAggregate()
		{
			if (_defaultAggregate == null)
			{
				_defaultAggregate = new _CountDistinctAggregate();
			}
			return _defaultAggregate;
		}

		public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
		{
			// Created on each call, so distinct values are tracked only within one list of items.
			var valueCount = new _Map<DataValueType, int?>();
			return (DataValueType)_AggregateUtility._reduce<double?>(items, binding, (result, item) =>
			{
				if (item != null)
				{
					// A value counts only the first time it is met, so 3, 5, 3, null gives 2;
					// which values are equal follows how _Map matches keys.
					var count = valueCount._get(item);
					if (count == null)
					{
						valueCount._set(item, 1);
						return result.Value + 1;
					}
				}

				return result;
			}, 0);
		}
	}
}
