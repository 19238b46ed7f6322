/*
 * Runs a query over an item data source in a fixed order: filters narrow the row indexes, then
 * sorts reorder them, then field names go into the result info. If there are group-by options, the
 * rows become a grouping tree, and every node in it gets aggregate and first-row select values.
 * Otherwise select options give one item per row, or a single summary item when only aggregates
 * are set. Each query() call clears all option lists afterwards, so options must be set again
 * before the next call.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQuery : Query
    {
        protected readonly PluginCollection _pluginCollection;
        private readonly _ItemsDataSource _itemsDataSource = default;
        private readonly IAggregator _aggregator = default;

        public _ItemsQuery(_ItemsDataSource dataSource, PluginCollection pluginCollection)
        {
            _itemsDataSource = dataSource;
            _pluginCollection = pluginCollection;
            // The aggregator is resolved once from the plugin collection, and every aggregation in
            // this query uses it.
            _aggregator = _BuildInAggregatorBuilderCollections._defaultBuildInAggregatorBuilders()._getAggregator(_pluginCollection);
        }

        public override QueryResult query()
        {
            var queryResult = new QueryResult();
            // The run starts from all of the data source's indexes and narrows or reorders them
            // from here.
            var dataSlices = new _ItemsDataSlices(_itemsDataSource, _itemsDataSource._indexes.slice());
            foreach (var filterOption in _filterOptions)
            {
                // Filters run in option order, and each one receives the rows the previous one
                // kept.
                dataSlices = _filter(filterOption, dataSlices);
            }
            foreach (var orderByOption in _orderByOptions)
            {
                // Sorting runs after filtering, and each sort reorders the output of the previous
                // one.
                dataSlices = _sort(orderByOption, dataSlices);
            }
            foreach (var groupByOption in _groupByOptions)
            {
                queryResult.info.groupFields.push(groupByOption.groupingField);
            }
            foreach (var aggregateOption in _aggregateOptions)
            {
                queryResult.info.aggregateFields.push(aggregateOption.aggregateField);
            }
            foreach (var selectOption in _selectOptions)
            {
                queryResult.info.selectFields.push(selectOption.dataFieldDefinition._getFieldName());
            }

            // Grouping takes precedence: when any group-by option exists, select options only fill
            // group nodes, and no flat items are produced.
            var groupings = _groupby(_groupByOptions.slice(), dataSlices);
            if (groupings.Count > 0)
            {
                // A depth-first walk visits every node at every level, so nested groups get their
                // own aggregates too.
                _TreeNodeUtility._traverseDFS<IQueryGrouping>(groupings, _aggregateGrouping, 0);
                foreach (var grouping in groupings)
                {
                    queryResult.groups.push(grouping);
                }
            }
            else
            {
                // With no select options this returns an empty list, which leads to the
                // summary-item branch below.
                queryResult.items = _select(_selectOptions, dataSlices);
                if (queryResult.items.Count == 0)
                {
                    if (_aggregateOptions.Count > 0)
                    {
                        // A single item covers all filtered rows; for example, a Sum aggregate on
                        // a field with no selects yields one item holding the total.
                        var item = new _ItemsQueryItem(dataSlices);
                        for (var i = 0; i < _aggregateOptions.Count; i += 1)
                        {
                            var aggregateOption = _aggregateOptions.get(i);
                            var field = aggregateOption.aggregateField;
                            item.item._set(field, _getAggregateDataValue(aggregateOption, dataSlices));
                        }
                        queryResult.items.push(item);
                    }
                }
                else
                {
                    for (var i = 0; i < queryResult.items.Count; i += 1)
                    {
                        var queryItem = queryResult.items.get(i);
                        for (var j = 0; j < _aggregateOptions.Count; j += 1)
                        {
                            var aggregateOption = _aggregateOptions.get(j);
                            var field = aggregateOption.aggregateField;
                            // Each selected item wraps a one-row slice, so here the aggregate is
                            // computed over that single row.
                            queryItem.item._set(field, _getAggregateDataValue(aggregateOption, queryItem._dataSlices as _ItemsDataSlices));
                        }
                    }
                }
            }

            // All options are cleared after the run; calling query() again without new options
            // returns an empty result.
            _groupByOptions = new List<QueryGroupByOption>();
            _aggregateOptions = new List<QueryAggregateOption>();
            _selectOptions = new List<QuerySelectOption>();
            _orderByOptions = new List<QueryOrderByOption>();
            _filterOptions = new List<QueryFilterOption>();
            return queryResult;
        }

        private _ItemsDataSlices _filter(QueryFilterOption option, _ItemsDataSlices dataSlices)
        {
            var filterDefinition = option.filterDefinition;
            if (filterDefinition == null)
            {
                return dataSlices;
            }
            // A named filter goes through the plugin-aware filter, which is given the field names;
            // an unnamed one is applied as conditions.
            if (filterDefinition._name != null)
            {
                var dataPropNames = option.dataFieldDefinitions.map((dataFiedDefinition) => { return dataFiedDefinition._getFieldName(); });
                return new _ItemsDataSlicesFilter(filterDefinition, dataPropNames, _pluginCollection)._filter(dataSlices);
            }
            return new _ItemsDataSlicesConditionsFilter(filterDefinition)._filter(dataSlices);
        }

        private _ItemsDataSlices _sort(QueryOrderByOption option, _ItemsDataSlices dataSlices)
        {
            var sorter = new _ItemsDataSlicesSorter(option.sortDefinition, option.dataFieldDefinition);
            return sorter._sort(dataSlices);
        }

        private List<IQueryGrouping> _groupby(List<QueryGroupByOption> options, _ItemsDataSlices dataSlices, IQueryGrouping parent = null)
        {
            // With no group-by options, no groupings are built, and query() falls back to flat
            // items.
            if (options.Count <= 0)
            {
                return new List<IQueryGrouping>();
            }
            return _ItemsQueryGroupingsBuilder._defaultGroupingsBuilder._buildGroupings(dataSlices, options, parent, _aggregator, _pluginCollection);
        }

        private List<IQueryItem> _select(List<QuerySelectOption> options, _ItemsDataSlices dataSlices)
        {
            var items = new List<IQueryItem>();
            if (options.Count > 0)
            {
                // One item is made per remaining row index, in the current sorted order.
                dataSlices._indexes.forEach((index) =>
                {
                    var ds = new _ItemsDataSlices(dataSlices._itemsDataSource, new List<int>() { index });
                    var item = new _ItemsQueryItem(ds);
                    foreach (var selectOption in options)
                    {
                        string field = selectOption.dataFieldDefinition._getFieldName();
                        // The slice holds a single row, so First yields that row's value for the
                        // field.
                        DataValueType value = _ItemsDataSlicesAggregate._defaultAggregate._aggregate(_aggregator, ds, selectOption.dataFieldDefinition._getDataField(), Aggregate.First);
                        item.item._set(field, value);
                    }
                    items.push(item);
                });
            }
            return items;
        }

        private DataValueType _getAggregateDataValue(QueryAggregateOption option, _ItemsDataSlices dataSlices)
        {
            return _ItemsDataSlicesAggregate._defaultAggregate._aggregate(_aggregator, dataSlices, option.dataFieldDefinition._getDataField(), option.aggregate);
        }

        /// <summary>
        /// Fills a grouping node: each aggregate is computed over the node's rows, and each select
        /// field takes the first row's value within the group.
        /// </summary>
        private void _aggregateGrouping(IQueryGrouping grouping, int depth)
        {
            foreach (var aggregateOption in _aggregateOptions)
            {
                var field = aggregateOption.aggregateField;
                var value = _getAggregateDataValue(aggregateOption, grouping._dataSlices as _ItemsDataSlices);
                grouping.item._set(field, value);
            }
            foreach (var selectOption in _selectOptions)
            {
                var field = selectOption.dataFieldDefinition._getFieldName();
                var value = _ItemsDataSlicesAggregate._defaultAggregate._aggregate(_aggregator, grouping._dataSlices as _ItemsDataSlices, selectOption.dataFieldDefinition._getDataField(), Aggregate.First);
                grouping.item._set(field, value);
            }
        }
    }
}
