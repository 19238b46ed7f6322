/*
 * Aggregates one data field over the items of a slice set, optionally cut to the first limit
 * items, by handing the items and a _DataFieldBinding for the field to the given IAggregator. For
 * date fields, a numeric average or count result is turned back into a Date.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{

    public class _ItemsDataSlicesAggregate
    {

        public static readonly _ItemsDataSlicesAggregate _defaultAggregate = new _ItemsDataSlicesAggregate();

        public DataValueType _aggregate(
            IAggregator aggregator,
            IItemsDataSlices dataSlices,
            IDataField dataField,
            Aggregate aggregate,
            int? limit = null)
        {
            DataValueType a;
            if (dataField == null)
            {
                // No field means nothing to aggregate, so the result is null and the aggregator is
                // never called.
                return null;
            }
            var t = dataSlices != null ? dataSlices._getItems() : new List<object>();
            if (limit != null)
            {
                // A limit larger than the item count leaves the list whole: with 5 items, a limit
                // of 3 keeps the first 3, and a limit of 10 keeps all 5.
                if (limit <= t.Count)
                {
                    t = ArrayExtension.slice(t, 0, limit.Value);
                }
            }
            var u = new _DataFieldBinding(dataField);

            a = aggregator._aggregate(aggregate, t, u);

            // A numeric result for a date field becomes a Date; a null or NaN result is returned
            // as it is.
            if ((aggregate == Aggregate.average || aggregate == Aggregate.count) && dataField is IDateDataField)
            {
                if (a != null && Functions.TypeOf(a) == "number" && !Functions.isNaN(a))
                {
                    return new Date((double)a, null);
                }
            }

            return a;
        }
    }
}
