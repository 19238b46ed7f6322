/*
 * Population standard deviation, taken as the square root of _PopulationVarianceAggregate over the
 * same items and binding. It has a lazily created shared instance.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _PopulationStandardDeviationAggregate : IAggregate
    {
        private static IAggregate defaultAggregate;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IAggregate _getDefaultAggregate()
        {
            if (defaultAggregate == null)
            {
                defaultAggregate = new _PopulationStandardDeviationAggregate();
            }
            return defaultAggregate;
        }

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            // For values 1, 2 and 3 the population variance is 2/3, giving about 0.816. Fewer than
            // two counted values give a variance of 0, so the result is 0.
            return (DataValueType)Math.sqrt((double)_PopulationVarianceAggregate._getDefaultAggregate()._aggregate(items, binding));
        }
    }
}
