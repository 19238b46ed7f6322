/*
 * Counts each value that _AggregateUtility._reduce hands to the callback by adding 1 to a seed of
 * 0, with no type test. The one shared instance is created lazily on first request.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;

    public class _CountOfAllAggregate : IAggregate
    {
        private static IAggregate defaultAggregate;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IAggregate _getDefaultAggregate()
        {
            if (defaultAggregate == null)
            {
                defaultAggregate = new _CountOfAllAggregate();
            }
            return defaultAggregate;
        }

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            // Unlike _CountNumberAggregate, no value is skipped, so the values 7, NaN and "x" give
            // 3.
            return (DataValueType)_AggregateUtility._reduce<double?>(items, binding, (count, value) => count.Value + 1, 0);
        }
    }
}
