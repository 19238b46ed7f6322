/*
 * Counts the values that are numbers other than NaN, or that are dates, and ignores every other
 * value. One shared instance is created lazily and handed out by _getDefaultAggregate.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _CountNumberAggregate : IAggregate
    {
        private static IAggregate defaultAggregate;
        /// <summary>
        /// Synchronized makes callers wait on a lock on the type, so concurrent first calls create
        /// only one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IAggregate _getDefaultAggregate()
        {
            if (defaultAggregate == null)
            {
                defaultAggregate = new _CountNumberAggregate();
            }
            return defaultAggregate;
        }

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            // The callback gets the running count, seeded with 0, and one value. For 5, NaN, a
            // date and "x" the count ends at 2, because NaN is typed "number" but fails the isNaN
            // test, and "x" matches neither check.
            return (DataValueType)_AggregateUtility._reduce<double?>(items, binding, (count, value) =>
            {
                if (Functions.TypeOf(value) == "number")
                {
                    if (!Functions.isNaN(value))
                    {
                        return count.Value + 1;
                    }
                }
                if (Functions.TypeOf(value) == "date")
                {
                    return count.Value + 1;
                }
                return count;
            }, 0);
        }
    }
}
