/*
 * Counts the bound values that are not null, walking nested lists through the shared reduce
 * helper.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _CountAggregate : IAggregate
	{
		static IAggregate _defaultAggregate;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IAggregate _getDefaultAggregate()
		{
			if(_defaultAggregate == null)
			{				
				_defaultAggregate = new _CountAggregate();
			}
			return _defaultAggregate;
		}

		public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
		{
			// Starts at 0 and adds one for each non-null value, so items bound to 5, null and 0
			// count as 2; zero and false still count, because only null is skipped.
			return (DataValueType)_AggregateUtility._reduce<double?>(items, binding, (result, item) =>
			{
				if (item != null)
				{
					return result.Value + 1;
				}
				return result;
			}, 0);
		}
	}
}
