/*
 * Sorts groupings in place according to a sort definition and returns the same list. A field sort
 * compares an aggregate of a field over each group's slices. Any other sort definition compares
 * the groups' keys. The result is flipped for descending order. With no sort definition the list
 * is returned untouched.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryGroupingsSorter<TGrouping>
        where TGrouping : _ItemsQueryGrouping
    {
        private readonly ISortDefinition sortDefinition;
        private readonly IAggregator aggregator;

        public _ItemsQueryGroupingsSorter(ISortDefinition sortDefinition, IAggregator aggregator)
        {
            this.sortDefinition = sortDefinition;
            this.aggregator = aggregator;
        }

        public List<TGrouping> _sort(List<TGrouping> groups)
        {
            var _this = this;

            if (sortDefinition != null)
            {
                groups.sort((a, b) => _this._compare(a, b, sortDefinition));
                return groups;
            }
            return groups;
        }

        private double _compare(TGrouping a, TGrouping b, ISortDefinition sortDefinition)
        {
            DataValueType aValue, bValue;
            double result = 0;
            if (sortDefinition == null)
                result = 0;
            else if (sortDefinition is IFieldSortDefinition)
            {
                var fieldSortDefinition = sortDefinition as IFieldSortDefinition;

                // Both aggregates are recomputed on every comparison, so a group's aggregate may
                // be computed many times during one sort.
                aValue = _ItemsDataSlicesAggregate._defaultAggregate._aggregate(
                        aggregator, a._getDataSlices(), fieldSortDefinition._dataField, fieldSortDefinition._aggregate);
                bValue = _ItemsDataSlicesAggregate._defaultAggregate._aggregate(
                        aggregator, b._getDataSlices(), fieldSortDefinition._dataField, fieldSortDefinition._aggregate);

                result = _DataValueTypeComparer._defaultDataValueTypeComparer._compare(aValue, bValue);
            }
            else
                result = _DataValueTypeComparer._defaultDataValueTypeComparer._compare(a.key, b.key);

            // For descending order the sign is swapped and equality is kept. For example, a
            // comparer result of 1 becomes -1, and 0 stays 0.
            if (!sortDefinition._isAscending)
            {
                // -1 0 1
                if (result > 0)
                    result = -1;
                else if (result < 0)
                    result = 1;
                // 1 0 -1
            }

            return result;
        }
    }

}
