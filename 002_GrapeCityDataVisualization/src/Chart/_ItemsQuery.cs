/*
 * Runs one query over an items data source and returns a result of either group trees or flat
 * rows. The data source's row indexes are narrowed by each filter option, reordered by each
 * order-by option, and then either split recursively into nested groupings or turned into one item
 * per row. Aggregate options are computed for every grouping node, for every selected row, or as a
 * single summary item when nothing is selected. The result also records the group, aggregate and
 * select field names in option order. All option lists are replaced with empty ones before
 * returning, so options must be added again before each call to query.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// JSON数据のQuery
    /// </summary>
    public class _ItemsQuery : _Query
    {
        /// <summary>
        /// フィールド名から値リストを取得する関数 - カテゴリー用
        /// </summary>
        private readonly IFilter _categoryFilter;

        /// <summary>
        /// フィールド名から値リストを取得する関数 - 値用
        /// </summary>
        private readonly IFilter _valueFilter;

        /// <summary>
        /// データソース
        /// </summary>
        private readonly IItemsDataSource _dataSource;

        /// <summary>
        /// 集計を行うクラス
        /// </summary>
        private readonly IAggregator _aggregator;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="dataSource">データソース</param>
        /// <param name="aggregator">集計前処理クラス</param>
        /// <param name="categoryFilter">フィールド名から値リストを取得する関数 - カテゴリー用</param>
        /// <param name="valueFilter">フィールド名から値リストを取得する関数 - 値用</param>
        public _ItemsQuery(IItemsDataSource dataSource, IAggregator aggregator, IFilter categoryFilter, IFilter valueFilter)
        {
            // The category and value filters are used only for filter definitions that have a
            // name, by _ItemsDataSlicesFilter. The aggregator is used for aggregates, select
            // values and grouping sorts.
            this._categoryFilter = categoryFilter;
            this._valueFilter = valueFilter;
            this._dataSource = dataSource;
            this._aggregator = aggregator;
        }

        /// <summary>
        /// データクエリを行います
        /// </summary>
        /// <returns>クエリの結果</returns>
        public override IQueryResult query()
        {
            var resultObject = (IQueryResult)new _QueryResult();

            // Starts from every row index the data source reports; each later step produces a new
            // slice set rather than editing this one.
            IItemsDataSlices items = new _ItemsDataSlices(this._dataSource, this._dataSource._getIndexes().slice());

            // Filters are chained, so each filter sees only the rows that passed the earlier ones.
            foreach (var filterOption in this._filterOptions)
            {
                items = _filter(filterOption, items);
            }

            // Each order-by option sorts the output of the previous one, so the last option
            // applied decides the final order.
            foreach (var orderByOption in this._orderByOptions)
            {
                items = _orderBy(orderByOption, items);
            }

            // These name lists tell consumers which keys to read from the result items, in the
            // same order the options were added.
            foreach (var groupByOption in this._groupByOptions)
            {
                resultObject.info.groupFields.push(groupByOption.groupingField);
            }

            foreach (var aggregateOption in this._aggregateOptions)
            {
                resultObject.info.aggregateFields.push(aggregateOption.aggregateValueKey);
            }

            foreach (var selectOption in this._selectOptions)
            {
                resultObject.info.selectFields.push(selectOption._getDataFieldName());
            }

            // _groupCore removes options with shift(), which is why it is handed slice() of the
            // list instead of the field itself.
            List<IQueryGrouping> groups = _group(this._groupByOptions.slice(), items, null);

            // An empty list means either no group-by options or no rows left after filtering; both
            // cases fall through to the flat-row path.
            if (groups.Count > 0)
            {
                // Depth-first traversal writes aggregate and select values onto every node, nested
                // children included, starting at level 0.
                _TreeNodeUtility._traverseDFS(groups, this._traverseGroup, 0);

                foreach (var group in groups)
                {
                    resultObject.groups.push(group);
                }

            }
            else
            {
                resultObject.items = this._select(this._selectOptions, items);

                // No items means there were no select options or no remaining rows; aggregates
                // then collapse into one summary item over all remaining rows.
                if (resultObject.items.Count == 0)
                {
                    if (this._aggregateOptions.Count > 0)
                    {
                        // For example, with no select options and a Sum option over three rows,
                        // this yields one item whose aggregateValueKey holds the total of those
                        // three rows.
                        var item = new _ItemsQueryItem(items);
                        for (int i = 0; i < this._aggregateOptions.Count; i++)
                        {
                            var aggregateOption = this._aggregateOptions.get(i);

                            item.item._set
                            (
                                aggregateOption.aggregateValueKey, this._aggregate(aggregateOption, items)
                            );
                        }

                        resultObject.items.push(item);
                    }
                }
                else
                {
                    // Each selected item carries a one-row slice, so its aggregates are computed
                    // over that single row only.
                    for (var i = 0; i < resultObject.items.Count; i++)
                    {
                        var item = resultObject.items.get(i);
                        for (var j = 0; j < this._aggregateOptions.Count; j++)
                        {
                            var aggregateOption = this._aggregateOptions.get(j);
                            item.item._set(aggregateOption.aggregateValueKey, this._aggregate(aggregateOption, (object)item._dataSlices as _ItemsDataSlices));
                        }
                    }

                }
            }

            // Clearing every option list makes each query call consume its options; a second call
            // without re-adding options returns an empty result.
            this._groupByOptions = new List<IQueryGroupByOption>();
            this._filterOptions = new List<IQueryFilterOption>();
            this._aggregateOptions = new List<IQueryAggregateOption>();
            this._selectOptions = new List<IQuerySelectOption>();
            this._orderByOptions = new List<IQueryOrderByOption>();

            return resultObject;
        }

        /// <summary>
        /// A null filter definition keeps the rows unchanged. A named definition filters by field
        /// names taken from the option's data fields; an unnamed one is evaluated as conditions.
        /// </summary>
        private IItemsDataSlices _filter(IQueryFilterOption option, IItemsDataSlices items)
        {
            var filterDefinition = option.filterDefinition;
            if (filterDefinition == null)
            {
                return items;
            }

            if (filterDefinition._name != null)
            {
                var fieldNames = option.dataFieldDefinitions.map(a => a._getDataField()._getName());

                Object filter = new _ItemsDataSlicesFilter(filterDefinition, fieldNames, this._categoryFilter, this._valueFilter);
                return ((_ItemsDataSlicesFilter)filter)._filter(items);
            }
            else
            {
                Object filter = new _ItemsDataSlicesConditionsFilter(filterDefinition);
                return ((_ItemsDataSlicesConditionsFilter)filter)._filter(items);
            }

        }

        /// <summary>
        /// Wraps the option in a sorter and returns the reordered slice set.
        /// </summary>
        private IItemsDataSlices _orderBy(IQueryOrderByOption orderByOption, IItemsDataSlices items)
        {
            Object sorter = new _ItemsDataSlicesSorter(orderByOption);
            return ((_ItemsDataSlicesSorter)sorter)._sort(items);
        }

        /// <summary>
        /// Guards the empty case, then hands off to the _groupCore overload that takes items first.
        /// </summary>
        private List<IQueryGrouping> _group(List<IQueryGroupByOption> options, IItemsDataSlices items, IQueryGrouping parentGroup = null)
        {
            if (options.Count <= 0)
            {
                var result = new List<IQueryGrouping>();
                return result;
            }
            return this._groupCore(items, options, parentGroup, this._aggregator);
        }

        private List<IQueryItem> _select(List<IQuerySelectOption> options, IItemsDataSlices items)
        {
            // Without select options this stays empty, which sends query into its
            // summary-aggregate branch.
            var result = new List<IQueryItem>();

            if (options.Count > 0)
            {
                // Emits one item per remaining row, in the current (filtered and sorted) order.
                // Aggregate.First reads that row's field value as it stands.
                items._indexes.forEach(i =>
                {
                    // Each row gets its own one-row slice; query later reuses that slice for the
                    // row's aggregates. For example, rows ordered [4, 1] give two items, the first
                    // built from row 4.
                    var dataSlices = new _ItemsDataSlices(items._itemsDataSource, new List<int>() { i });
                    var item = new _ItemsQueryItem(dataSlices);

                    foreach (var selectOption in options)
                    {
                        var key = selectOption._getDataFieldName();
                        var value = _ItemsDataSlicesAggregate._defaultAggregate._aggregate(this._aggregator, dataSlices, selectOption._getDataField(), Aggregate.First);
                        item.item._set(key, value);
                    }
                    result.push(item);
                });

            }

            return result;
        }

        /// <summary>
        /// Computes the option's aggregate kind over the given slices; the result is stored under
        /// the option's aggregateValueKey by the callers.
        /// </summary>
        private DataValueType _aggregate(IQueryAggregateOption option, IItemsDataSlices items)
        {
            var value = _ItemsDataSlicesAggregate._defaultAggregate._aggregate(
                this._aggregator, items, option._getDataField(), option.aggregate);

            return value;
        }

        /// <summary>
        /// Creates the grouping node and stores, under each grouping field's name, the value
        /// _DataFieldExtension._toValue derives from the group's items.
        /// </summary>
        private _ItemsQueryGrouping _group(DataValueType key, IItemsDataSlices items, IQueryGrouping parentGroup, List<IDataFieldDefinition> dataFieldDefinitions)
        {
            var grouping = new _ItemsQueryGrouping(key, items, parentGroup, dataFieldDefinitions);

            foreach (var dataFieldDefinition in dataFieldDefinitions)
            {
                var dataField = dataFieldDefinition._getDataField();
                var fieldKey = _DataFieldExtension._toValue(dataField, items._getItems());

                grouping.item._set(dataField._getName(), fieldKey);
            }

            return grouping;
        }

        /// <summary>
        /// Same choice as _filter, but the field names come from the grouping definition: its one
        /// grouping field, or every field of a multi-field definition. Any other definition type
        /// leaves the name list empty.
        /// </summary>
        private IItemsDataSlices _groupingDataSlicesFilter(IQueryGroupingDefinition definition, IItemsDataSlices dataSlices)
        {
            var filterDefinition = definition._filterDefinition;
            if (filterDefinition == null)
            {
                return dataSlices;
            }

            if (filterDefinition._name != null)
            {
                var fieldNames = new List<string>();

                if (definition is IDataFieldQueryGroupingDefinition)
                {
                    var iDataFieldQueryGroupingDefinition = definition as IDataFieldQueryGroupingDefinition;
                    fieldNames.push(iDataFieldQueryGroupingDefinition._groupingFieldDefinition._getDataField()._getName());
                }
                else if (definition is IMultiDataFieldQueryGroupingDefinition)
                {
                    var multiDataFieldQueryGroupingDefinition = definition as IMultiDataFieldQueryGroupingDefinition;
                    foreach (var groupingFieldDefinition in multiDataFieldQueryGroupingDefinition._groupingFieldDefinitions)
                    {
                        fieldNames.push(groupingFieldDefinition._getDataField()._getName());
                    }
                }

                Object filter = new _ItemsDataSlicesFilter(filterDefinition, fieldNames, this._categoryFilter, this._valueFilter);
                return ((_ItemsDataSlicesFilter)filter)._filter(dataSlices);
            }
            else
            {
                Object filter = new _ItemsDataSlicesConditionsFilter(filterDefinition);
                return ((_ItemsDataSlicesConditionsFilter)filter)._filter(dataSlices);
            }
        }

        /// <summary>
        /// Buckets the filtered rows by grouping key and builds one sorted list of sibling
        /// groupings for one group-by level.
        /// </summary>
        private List<IQueryGrouping> _groupCore(
            IItemsGroupingKeyBuilder<DataValueType> itemsGroupingKeyBuilder,
            IQueryGrouping parentGroup,
            IItemsDataSlices itemsDataSlices,
            IQueryGroupByOption option,
            IAggregator aggregator)
        {
            var groupingDefinition = option.groupingDefinition;
            var dataFieldDefinitions = new List<IDataFieldDefinition>();
            if (groupingDefinition is IDataFieldQueryGroupingDefinition)
            {
                var iDataFieldQueryGroupingDefinition = groupingDefinition as IDataFieldQueryGroupingDefinition;
                dataFieldDefinitions.push(iDataFieldQueryGroupingDefinition._groupingFieldDefinition);
            }
            else if (groupingDefinition is IMultiDataFieldQueryGroupingDefinition)
            {
                var multiDataFieldQueryGroupingDefinition = groupingDefinition as IMultiDataFieldQueryGroupingDefinition;
                foreach (var groupingFieldDefinition in multiDataFieldQueryGroupingDefinition._groupingFieldDefinitions)
                {
                    dataFieldDefinitions.push(groupingFieldDefinition);
                }
            }
            // The grouping definition's own filter is applied first, so rows it rejects belong to
            // no group at this level or below.
            var filteredDataSlices = this._groupingDataSlicesFilter(groupingDefinition, itemsDataSlices);
            // The map stores, for each key, its position in pairs, which keeps groups in
            // first-seen order. For example, keys A, B, A at rows 0, 1, 2 give pairs (A, [0, 2])
            // and (B, [1]).
            var map = new _Map<DataValueType, int?>();
            var pairs = new List<_GroupingPair>();
            filteredDataSlices._indexes.forEach(i =>
            {
                var srcItem = filteredDataSlices._itemsDataSource._items.get(i);
                var key = itemsGroupingKeyBuilder._buildGroupingKey(srcItem);
                var arrayIndex = map._get(key);
                if (!arrayIndex.HasValue)
                {
                    map._set(key, pairs.Count);
                    pairs.push(new _GroupingPair(key, i));
                    return;
                }

                pairs.get(arrayIndex.Value).push(i);
            });

            var datas = new List<_ItemsQueryGrouping>();
            foreach (var pair in pairs)
            {
                var grouping = this._group(pair.first, new _ItemsDataSlices(filteredDataSlices._itemsDataSource, pair.second)
                                        , parentGroup, dataFieldDefinitions);
                if (grouping != null)
                {
                    datas.push(grouping);
                }
            }

            // Sibling groups are reordered by the definition's sort definition, using the
            // aggregator.
            var sorter = new _ItemsQueryGroupingsSorter<_ItemsQueryGrouping>(option.groupingDefinition._sortDefinition, aggregator);
            sorter._sort(datas);

            var result = datas.map(e => (IQueryGrouping)e);
            return result;
        }

        /// <summary>
        /// Takes the first remaining option for this level and recurses with the rest into each
        /// group produced.
        /// </summary>
        private List<IQueryGrouping> _groupCore(IItemsDataSlices items, List<IQueryGroupByOption> options, IQueryGrouping parentGroup, IAggregator aggregator)
        {
            if (options.Count == 0)
            {
                return new List<IQueryGrouping>();
            }
            var option = options.shift();
            if (option != null)
            {
                IItemsGroupingKeyBuilder<DataValueType> itemsGroupingKeyBuilder = null;
                // Single-field definitions pass their date mode to the key builder. A multi-field
                // definition with exactly one field uses the single-field builder without a date
                // mode; any other count uses the multi-field builder.
                if (option.groupingDefinition is IDataFieldQueryGroupingDefinition)
                {
                    var iDataFieldQueryGroupingDefinition = option.groupingDefinition as IDataFieldQueryGroupingDefinition;
                    itemsGroupingKeyBuilder = new _ItemsQueryGroupingKeyBuilder(iDataFieldQueryGroupingDefinition._groupingFieldDefinition, iDataFieldQueryGroupingDefinition._dateMode);
                }
                else if (option.groupingDefinition is IMultiDataFieldQueryGroupingDefinition)
                {
                    var multiDataFieldQueryGroupingDefinition = option.groupingDefinition as IMultiDataFieldQueryGroupingDefinition;
                    switch (multiDataFieldQueryGroupingDefinition._groupingFieldDefinitions.Count)
                    {
                        case 1:
                            itemsGroupingKeyBuilder = new _ItemsQueryGroupingKeyBuilder(multiDataFieldQueryGroupingDefinition._groupingFieldDefinitions.get(0));
                            break;
                        default:
                            itemsGroupingKeyBuilder = new _ItemsQueryMultiGroupingKeyBuilder(multiDataFieldQueryGroupingDefinition._groupingFieldDefinitions);
                            break;
                    }
                }

                // Without a key builder, meaning the definition is neither kind, this level yields
                // no groups.
                if (itemsGroupingKeyBuilder != null)
                {
                    var groups = this._groupCore(itemsGroupingKeyBuilder, parentGroup, items, option, aggregator);

                    // Nested levels link themselves into their parent here; only the top level's
                    // list reaches query as a return value.
                    if (parentGroup != null)
                    {
                        groups.forEach(e => parentGroup._getChildren().push(e));
                    }

                    // Each group gets its own copy of the remaining options, because the recursive
                    // call removes one from the list it receives.
                    if (options.Count > 0)
                    {
                        foreach (var group in groups)
                        {
                            this._groupCore((IItemsDataSlices)group._dataSlices, options.slice(), group, aggregator);
                        }
                    }

                    return groups;
                }
            }

            return new List<IQueryGrouping>();
        }

        /// <summary>
        /// Stores every aggregate option's value computed over the group's rows, then each selected
        /// field's value using Aggregate.None. Flat rows use Aggregate.First for the same fields.
        /// </summary>
        private void _traverseGroup(IQueryGrouping group, int level)
        {
            string aggregateValueKey;
            DataValueType aggregateValue;
            foreach (var option in this._aggregateOptions)
            {
                aggregateValue = this._aggregate(option, (IItemsDataSlices)group._dataSlices);
                aggregateValueKey = option.aggregateValueKey;
                group.item._set(aggregateValueKey, aggregateValue);
            }

            foreach (var option in this._selectOptions)
            {
                aggregateValueKey = option._getDataFieldName();
                aggregateValue = _ItemsDataSlicesAggregate._defaultAggregate._aggregate(
                    this._aggregator, (IItemsDataSlices)group._dataSlices, option._getDataField(), Aggregate.None);
                group.item._set(aggregateValueKey, aggregateValue);
            }
        }

        /// <summary>
        /// グループキーと、そのキーに属するインデックスの組
        /// </summary>
        private sealed class _GroupingPair
        {
            public readonly DataValueType first;
            public readonly List<int> second;

            public _GroupingPair(DataValueType first, int index)
            {
                this.first = first;
                this.second = new List<int>() { index };
            }

            public void push(int index)
            {
                this.second.push(index);
            }
        }
    }
}
