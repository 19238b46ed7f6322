/*
 * Computes the mean of the bound values by dividing a sum by a count, both taken from shared
 * aggregate instances.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
	public class _AverageAggregate : IAggregate
	{
		static IAggregate _defaultAggregate;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IAggregate _getDefaultAggregate()
		{
			if (_defaultAggregate == null)
			{
				_defaultAggregate = new _AverageAggregate();
			}
			return _defaultAggregate;
		}

		public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
		{
			// The divisor comes from _CountNumberAggregate; when it is zero the method returns 0
			// instead of dividing, so an empty list gives 0.
			var count = _CountNumberAggregate._getDefaultAggregate()._aggregate(items, binding);
			if (count == 0)
			{
				return 0;
			}
			var sum = _SumAggregate._getDefaultAggregate()._aggregate(items, binding);
			// For bound values 2, 4 and 9, the count is 3 and the sum is 15, so the result is 5.
			return (DataValueType)((double)sum / (double)count);
		}
	}
}
