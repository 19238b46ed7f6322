/*
 * Population variance, computed as the mean of squares minus the square of the mean. It combines
 * the count, sum-of-squares and average aggregates over the same items and binding.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _PopulationVarianceAggregate : IAggregate
    {
        private static IAggregate defaultAggregate;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IAggregate _getDefaultAggregate()
        {
            if (defaultAggregate == null)
            {
                defaultAggregate = new _PopulationVarianceAggregate();
            }
            return defaultAggregate;
        }

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            var count = (double)_CountNumberAggregate._getDefaultAggregate()._aggregate(items, binding);
            // With zero or one counted value the variance is 0. Returning early also avoids
            // dividing by a zero count.
            if (count <= 1)
            {
                return (DataValueType)0.0;
            }
            var sumSquare = (double)_SumSquareAggregate._getDefaultAggregate()._aggregate(items, binding);
            var mean = (double)_AverageAggregate._getDefaultAggregate()._aggregate(items, binding);
            // For 1, 2 and 3: the sum of squares is 14, the count is 3 and the mean is 2, so 14/3
            // - 4 is about 0.667.
            return (DataValueType)(sumSquare / count - mean * mean);
        }
    }
}
