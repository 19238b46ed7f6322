/*
 * Folds a possibly nested list into one value by calling a callback on each leaf item in order,
 * passing the running result through every call.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _AggregateUtility
    {
        public static T _reduce<T>(List<object> items,IBinding<DataValueType> binding, AggregateReduceCallback<T> callback, T initialValue)
        {
            for (int i = 0; i < items.Count; i++)
            {
                var item = items.get(i);
                // A nested array is flattened by recursion that carries the running value in and
                // out, so [1, [2, 3]] visits 1, 2 and 3 as one sequence.
                if (Array.isArray(item))
                {
                    initialValue = _AggregateUtility._reduce<T>(item.asArray<object>(), binding, callback, initialValue);
                }
                else
                {
                    // With no binding, the item itself is converted to a data value or null;
                    // otherwise the binding extracts the value from the item.
                    var itemBinding = binding == null?_DataValueTypeUtility._toDataValueTypeOrNull(item) : binding._getValue(item);
                    initialValue = callback(initialValue, itemBinding);
                }
            }

            return initialValue;
        }
    }
}
