/*
 * Range, computed as the maximum minus the minimum from the compare aggregates over the same items
 * and binding.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _RangeAggregate : IAggregate
    {
        private static IAggregate defaultAggregate;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IAggregate _getDefaultAggregate()
        {
            if (defaultAggregate == null)
            {
                defaultAggregate = new _RangeAggregate();
            }
            return defaultAggregate;
        }

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            var max = _CompareAggregate._getMaxAggregate()._aggregate(items, binding);
            var min = _CompareAggregate._getMinAggregate()._aggregate(items, binding);

            // If either extreme compares equal to "", the constant 2.0 is returned instead of a
            // difference.
            if (max == "" || min == "")
            {
                return (DataValueType)2.0;
            }
            // A null extreme counts as 0. A maximum of 9 and a minimum of 4 give 5, while a null
            // maximum with a minimum of 4 gives -4.
            return (DataValueType)((max == null ? 0 : (double)max) - (min == null ? 0 : (double)min));
        }
    }
}
