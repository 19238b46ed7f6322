/*
 * Computes one aggregated value for a data field over the items of a set of data slices, leaving
 * the arithmetic to the supplied aggregator. When `limit` is given, only the first `limit` items
 * are aggregated. An average over a date field that comes back as a non-NaN number is turned back
 * into a Date.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsDataSlicesAggregate
    {
        public static readonly _ItemsDataSlicesAggregate _defaultAggregate = new _ItemsDataSlicesAggregate();

        public DataValueType _aggregate(IAggregator aggregator, IItemsDataSlices dataSlices, IDataField dataField, Aggregate aggregate, int? limit = null)
        {
            if (dataField == null)
            {
                // Without a field there is nothing to read from the items, so no aggregator call
                // is made.
                return null;
            }

            // Null slices aggregate over an empty list instead of failing.
            List<object> items = (dataSlices != null) ? dataSlices._getItems() : new List<object>();
            if (limit.HasValue)
            {
                if (items.Count > limit.Value)
                {
                    items = items.slice(0, limit.Value);
                }
            }

            var dataFieldBinding = new _DataFieldBinding(_DataFieldExtension._getDataField(dataField));

            DataValueType aggregatedValue = aggregator._aggregate(aggregate, items, dataFieldBinding);

            switch (aggregate)
            {
                case Aggregate.Average:
                    if (!(dataField is IDateDataField))
                    {
                        break;
                    }
                    if (aggregatedValue != null)
                    {
                        if (Functions.TypeOf(aggregatedValue) == "number")
                        {
                            if (!Functions.isNaN(aggregatedValue))
                            {
                                // The average of the dates' numeric values is wrapped as a Date,
                                // so the result stays a date value.
                                return (DataValueType)new Date((double)aggregatedValue, null);
                            }
                        }
                    }
                    break;
            }
            return aggregatedValue;
        }
    }
}
