/*
 * Provides one shared aggregate that picks the last non-null value from a list of items, searching
 * nested arrays too.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LastAggregate : IAggregate
    {
        private static IAggregate _defaultAggregate;

        /// <summary>
        /// The method is synchronized, so concurrent first calls cannot create two instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IAggregate _getDefaultAggregate()
        {
            if ((_defaultAggregate == default))
            {
                _defaultAggregate = new _LastAggregate();
            }

            return _defaultAggregate;
        }

        /// <summary>
        /// Scans from the end of the list and returns the first non-null value it finds. If an item
        /// is an array, it searches that array the same way and returns its result only when that
        /// result is non-null. It returns null when nothing matches, including for an empty list.
        /// For example, with items [1, [2, null], null], it skips the final null, then searches [2,
        /// null] and returns 2.
        /// </summary>
        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            for (var i = items.Count - 1; i >= 0; i--)
            {
                var item = items[i];
                DataValueType value;
                if (!TypeScript.Array.isArray(item))
                {
                    // Without a binding, the raw item is converted to a data value (null when it
                    // cannot be). With a binding, the binding reads the value from the item.
                    value = binding == default ? _DataValueTypeUtility._toDataValueTypeOrNull(item) : binding._getValue(item);
                    if ((value != default))
                    {
                        return value;
                    }
                }
                else
                {
                    var list = item.asArray<object>();
                    value = _aggregate(list, binding);
                    if ((value != default))
                    {
                        return value;
                    }
                }
            }

            return default;
        }
    }
}
