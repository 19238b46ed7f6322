/*
 * Sample variance, derived from the population variance through the count / (count - 1)
 * correction. The count comes from _CountNumberAggregate.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;

    public class _VarianceAggregate : IAggregate
    {
        private static IAggregate defaultAggregate;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IAggregate _getDefaultAggregate()
        {
            if (defaultAggregate == null)
            {
                defaultAggregate = new _VarianceAggregate();
            }
            return defaultAggregate;
        }
        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            var count = (double)_CountNumberAggregate._getDefaultAggregate()._aggregate(items, binding);
            // Zero or one value gives 0, which keeps count - 1 from being zero in the correction
            // below.
            if (count <= 1)
            {
                return (DataValueType)0.0;
            }
            // For 1, 2 and 3 the population variance is 2/3, and 2/3 × 3 / 2 gives 1.
            return (DataValueType)((double)_PopulationVarianceAggregate._getDefaultAggregate()._aggregate(items, binding) * count / (count - 1));
        }
    }
}
