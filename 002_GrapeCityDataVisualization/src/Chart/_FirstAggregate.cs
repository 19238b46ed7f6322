/*
 * Returns the first non-null value, scanning from index 0 and descending depth-first into nested
 * arrays. Nested arrays reuse the same binding. Without a binding, each item is converted with
 * _toDataValueTypeOrNull.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _FirstAggregate : IAggregate
    {
        private static IAggregate defaultAggregate;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IAggregate _getDefaultAggregate()
        {
            if (defaultAggregate == null)
            {
                defaultAggregate = new _FirstAggregate();
            }
            return defaultAggregate;
        }

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            for (var i = 0; i < items.Count; ++i)
            {
                var item = items.get(i);
                // A nested array is searched recursively. If it holds only nulls, the scan moves
                // on to the next outer item, so [[null], 3] gives 3.
                if (Array.isArray(item))
                {
                    var subItems = item.asArray<object>();
                    var result = _aggregate(subItems, binding);
                    if (result != null)
                    {
                        return result;
                    }
                }
                else
                {
                    // When there is no binding, the item itself is converted. When there is one,
                    // the value is read through the binding.
                    var result = binding == null ? _DataValueTypeUtility._toDataValueTypeOrNull(item) : binding._getValue(item);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            // Reached for an empty list or when every value, nested ones included, is null.
            return null;
        }
    }
}
