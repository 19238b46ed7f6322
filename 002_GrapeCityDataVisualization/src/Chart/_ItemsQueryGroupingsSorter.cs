/*
 * Orders query groupings in place by a sort definition. A field sort compares the aggregate of a
 * field over each grouping's data slices, using the stored aggregator. Any other sort definition
 * compares the grouping keys. Without a sort definition the list is returned in its current order.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryGroupingsSorter<TGrouping>
        where TGrouping : _ItemsQueryGrouping
    {
        readonly ISortDefinition _sortDefinition;
        readonly private IAggregator aggregator;

        public _ItemsQueryGroupingsSorter(ISortDefinition sortDefinition, IAggregator aggregator)
        {
            this._sortDefinition = sortDefinition;
            this.aggregator = aggregator;
        }

        public List<TGrouping> _sort(List<TGrouping> groups)
        {
            if (_sortDefinition != null)
            {
                // The comparator uses the readonly definition, so one sorter always applies the
                // same rule.
                groups.sort((a, b) => _internalSort(a, b, _sortDefinition));
            }
            return groups;
        }

        double _internalSort(TGrouping a, TGrouping b, ISortDefinition sortDefinition)
        {
            double r = 0;
            if (sortDefinition == null)
            {
                r = 0;
            }
            else if (sortDefinition is IFieldSortDefinition)
            {
                IFieldSortDefinition fsd = (IFieldSortDefinition)sortDefinition;
                DataValueType aggregateA = _ItemsDataSlicesAggregate._defaultAggregate._aggregate(this.aggregator, a._getDataSlices(), fsd._dataField, fsd._aggregate);
                DataValueType aggregateB = _ItemsDataSlicesAggregate._defaultAggregate._aggregate(this.aggregator,b._getDataSlices(), fsd._dataField, fsd._aggregate);
                r = _DataValueTypeUtility._compare(aggregateA, aggregateB);
            }
            else
            {
                r = _DataValueTypeUtility._compare(a.key, b.key);
            }

            // Descending order flips the sign and also normalises it: a comparison of 3 becomes
            // -1, -2 becomes 1, and 0 stays 0. Ascending results keep their original magnitude.
            if (!sortDefinition._isAscending)
            {
                if (r > 0)
                {
                    r = -1;
                }
                else if (r < 0)
                {
                    r = 1;
                }
            }
            return r;
        }
    }
}
