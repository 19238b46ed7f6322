/*
 * Sums the values typed "number" other than NaN, and counts each true boolean as 1. Every other
 * value, including false, leaves the sum unchanged. The fold starts from a seed of 0.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _SumAggregate : IAggregate
    {
        private static IAggregate defaultAggregate;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IAggregate _getDefaultAggregate()
        {
            if (defaultAggregate == null)
            {
                defaultAggregate = new _SumAggregate();
            }
            return defaultAggregate;
        }
        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            return (DataValueType)_AggregateUtility._reduce<double?>(items, binding, (sum, value) =>
            {
                if (Functions.TypeOf(value) == "number")
                {
                    // A NaN value is skipped rather than added, so a single NaN does not turn the
                    // whole sum into NaN.
                    if (!Functions.isNaN((double)value))
                    {
                        return sum.Value + (double)value;
                    }
                }
                // A true value adds 1, so 3, true and NaN sum to 4.
                if (_DataValueTypeUtility._isBoolean(value))
                {
                    if (_DataValueTypeUtility._toBool(value))
                    {
                        return sum.Value + 1;
                    }
                }
                return sum;
            }, 0);
        }
    }
}
