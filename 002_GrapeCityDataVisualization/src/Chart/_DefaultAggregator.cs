/*
 * Resolves an Aggregate kind to its aggregate function and runs it over the items. Count gets two
 * checks first: when no item or bound value is non-null, the result is null, and when every item
 * is a NaN number, the constant 2.0 is returned. Without a binding, each item itself is tested.
 * Otherwise the value the binding reads from the item is tested.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _DefaultAggregator : IAggregator
    {
        public static readonly _DefaultAggregator _defaultAggregator = new _DefaultAggregator();

        public DataValueType _aggregate(Aggregate aggregate, List<object> items, IBinding<DataValueType> binding = null)
        {
            // These checks apply to Count only. Every other kind goes straight to the function
            // lookup.
            if (aggregate == Aggregate.Count)
            {
                var isNull = true;
                // This loop stops at the first non-null value. An empty list leaves isNull true,
                // so Count over no items returns null.
                foreach (var item in items)
                {
                    if (binding == null)
                    {
                        if (item != null)
                        {
                            isNull = false;
                            break;
                        }
                    }
                    else if (binding._getValue(item) != null)
                    {
                        isNull = false;
                        break;
                    }
                }
                if (isNull)
                {
                    return null;
                }
                // A null or non-NaN value clears isNaN and ends the loop, and only NaN numbers
                // continue it. With NaN, NaN the flag stays true, while NaN, null or NaN, 4 clears
                // it.
                var isNaN = true;
                foreach (var item in items)
                {
                    if (binding == null)
                    {
                        var itemObject = item;
                        if (itemObject != null)
                        {
                            if (_Utility._anyObjectIsNumber(itemObject) && Functions.isNaN(itemObject))
                            {
                                continue;
                            }
                        }
                        isNaN = false;
                        break;
                    }
                    else
                    {
                        var itemValue = binding._getValue(item);
                        if (itemValue != null)
                        {
                            if (_DataValueTypeUtility._isNumber(itemValue) && Functions.isNaN(_DataValueTypeUtility._toNumber(itemValue)))
                            {
                                continue;
                            }
                        }
                        isNaN = false;
                        break;
                    }
                }
                // The list is non-empty here, because the null check returned early otherwise, so
                // this branch means every value was a NaN number.
                if (isNaN)
                {
                    return (DataValueType)2.0;
                }
            }
            // Count reaches this lookup too whenever its checks did not return.
            var aggregateFunction = _AggregateFunctions._getDefaultAggregateFunctions()._getAggregateFunction(aggregate);
            if (aggregateFunction != null)
            {
                return aggregateFunction._aggregate(items, binding);
            }
            // Reached when the registry has no function for the kind. An assertion error carrying
            // the kind is thrown instead of a value being returned.
            throw new AssertError(ErrorCode.ShouldNotEnterHere, aggregate);
        }
    }
}
