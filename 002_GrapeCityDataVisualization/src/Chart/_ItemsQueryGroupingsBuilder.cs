/*
 * Builds a tree of query groupings from a set of item indexes, one level per group-by option.
 * _buildGroupings takes the first option off the list with shift and picks a key builder for it.
 * It then lets _buildGroups filter the items, bucket their indexes by key in first-seen order,
 * turn each bucket into a grouping with its field values set, and sort the result. The new groups
 * are appended to the parent's children. Each group then recurses on its own slices with a slice
 * of the remaining options.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryGroupingsBuilder
    {
        /// <summary>
        /// Shared instance used for the recursive calls, so nested levels need no new builder.
        /// </summary>
        public static readonly _ItemsQueryGroupingsBuilder _defaultGroupingsBuilder = new _ItemsQueryGroupingsBuilder();
        /// <summary>
        /// Stores each grouping field's value on the new grouping's item under the field's name.
        /// _toValue is given the list of all items in the group's slice, not a single item.
        /// </summary>
        private _ItemsQueryGrouping _createGroup(DataValueType key, _ItemsDataSlices dataSlices, IQueryGrouping parent, List<IDataFieldDefinition> dataFieldDefinitions)
        {
            var _this = new _ItemsQueryGrouping(key, dataSlices, parent, dataFieldDefinitions);

            foreach (var dataFieldDefinition in dataFieldDefinitions)
            {
                var fieldValue = dataFieldDefinition._getDataField()._toValue(dataSlices._getItems());
                _this.item._set(dataFieldDefinition._getFieldName(), fieldValue);
            }
            return _this;
        }
        /// <summary>
        /// Returns the input as it is when there is no filter. A named filter goes to
        /// _ItemsDataSlicesFilter together with the names of the fields being grouped on. Any other
        /// filter is applied as conditions by _ItemsDataSlicesConditionsFilter.
        /// </summary>
        private _ItemsDataSlices _filterItems(IQueryGroupingDefinition groupDefinition, _ItemsDataSlices itemsDataSource, PluginCollection pluginCollection)
        {
            var filterDefinition = groupDefinition._filterDefinition;
            if (filterDefinition == null)
                return itemsDataSource;
            if (filterDefinition._name != null)
            {
                var groupingFieldNames = new List<string>();
                if (groupDefinition is IDataFieldQueryGroupingDefinition)
                {
                    var dataFieldGroupDefinition = groupDefinition as IDataFieldQueryGroupingDefinition;
                    groupingFieldNames.push(dataFieldGroupDefinition._groupingFieldDefinition._getFieldName());
                }
                else if (groupDefinition is IMultiDataFieldQueryGroupingDefinition)
                {
                    var dataFieldGroupDefinitions = (groupDefinition as IMultiDataFieldQueryGroupingDefinition)._groupingFieldDefinitions;
                    foreach (var fieldDefinition in dataFieldGroupDefinitions)
                        groupingFieldNames.push(fieldDefinition._getFieldName());
                }
                var dataSlicesFilter = new _ItemsDataSlicesFilter(filterDefinition, groupingFieldNames, pluginCollection);
                return dataSlicesFilter._filter(itemsDataSource);
            }
            else
            {
                var dataSlicesFilter = new _ItemsDataSlicesConditionsFilter(filterDefinition);
                return dataSlicesFilter._filter(itemsDataSource);
            }
        }
        /// <summary>
        /// Collects the grouping field definitions so _createGroup can fill in each group's field
        /// values.
        /// </summary>
        private List<IQueryGrouping> _buildGroups(IItemsGroupingKeyBuilder<DataValueType> keyBuilder, IQueryGrouping parent, _ItemsDataSlices dataSlices, QueryGroupByOption groupByOption, IAggregator aggregator, PluginCollection pluginCollection)
        {
            var groupDefinition = groupByOption.groupingDefinition;

            var dataFieldGroupDefinitions = new List<IDataFieldDefinition>();

            if (groupDefinition is IDataFieldQueryGroupingDefinition)
            {
                var dataFieldGroupDefinition = groupDefinition as IDataFieldQueryGroupingDefinition;
                dataFieldGroupDefinitions.push(dataFieldGroupDefinition._groupingFieldDefinition);
            }
            else if (groupDefinition is IMultiDataFieldQueryGroupingDefinition)
            {
                var dataFieldGroupDefinitions2 = (groupDefinition as IMultiDataFieldQueryGroupingDefinition)._groupingFieldDefinitions;
                foreach (var dataFieldGroupDefinition in dataFieldGroupDefinitions2)
                    dataFieldGroupDefinitions.push(dataFieldGroupDefinition);
            }

            // Filtering runs before bucketing, so excluded items never create a group.
            var filteredItems = this._filterItems(groupDefinition, dataSlices, pluginCollection);

            // Maps each key to its bucket's position in pointIndexesByGroupings, so buckets keep
            // the order in which their keys first appear. Example: keys A, B, A at indexes 0, 1, 2
            // give buckets A:[0,2] and B:[1].
            var groupings = new _Map<DataValueType, int?>();
            var pointIndexesByGroupings = new List<_GroupingIndexes>();

            var newGroups = new List<_ItemsQueryGrouping>();

            filteredItems._indexes.forEach((index) =>
            {
                var item = filteredItems._itemsDataSource._items[index];
                var key = keyBuilder._buildGroupingKey(item);
                var groupIndex = groupings._get(key);

                // A key seen before adds the index to its existing bucket. A new key starts a
                // bucket and records that bucket's position.
                if (groupIndex != null)
                {
                    pointIndexesByGroupings[groupIndex.Value]._addIndex(index);
                }
                else
                {
                    var pointGroupIndex = new _GroupingIndexes(key, index);
                    pointIndexesByGroupings.push(pointGroupIndex);
                    groupings._set(key, pointIndexesByGroupings.Count - 1);
                }
            });

            foreach (var pointGroupIndex in pointIndexesByGroupings)
            {
                // Each group's slices share the filtered data source but hold only the indexes of
                // its bucket.
                var group = this._createGroup(pointGroupIndex.key, new _ItemsDataSlices(filteredItems._itemsDataSource, pointGroupIndex.indexes), parent, dataFieldGroupDefinitions);

                if (group != null)
                    newGroups.push(group);
            }

            // With no sort definition on the grouping, the sorter leaves the groups in first-seen
            // key order.
            var sorter = new _ItemsQueryGroupingsSorter<_ItemsQueryGrouping>(groupByOption.groupingDefinition._sortDefinition, aggregator);
            sorter._sort(newGroups);

            return newGroups.map(_ => (IQueryGrouping)(_));
        }
        public List<IQueryGrouping> _buildGroupings(_ItemsDataSlices dataSlices, List<QueryGroupByOption> groupByOptions, IQueryGrouping parent, IAggregator aggregator, PluginCollection pluginCollection)
        {
            var _this = this;
            // An empty option list yields no groups and ends the recursion.
            if (groupByOptions.Count == 0)
                return new List<IQueryGrouping>();
            var groupByOption = groupByOptions.shift();

            IItemsGroupingKeyBuilder<DataValueType> keyBuilder = null;
            if (groupByOption.groupingDefinition is IDataFieldQueryGroupingDefinition)
            {
                var dataFieldDefinition = groupByOption.groupingDefinition as IDataFieldQueryGroupingDefinition;
                // Only the single-field definition passes a date mode. A multi-field definition
                // with one field gets a key builder without one.
                keyBuilder = new _ItemsQueryGroupingKeyBuilder(dataFieldDefinition._groupingFieldDefinition, dataFieldDefinition._dateMode);
            }
            else if (groupByOption.groupingDefinition is IMultiDataFieldQueryGroupingDefinition)
            {
                var dataFieldDefinition = groupByOption.groupingDefinition as IMultiDataFieldQueryGroupingDefinition;
                // Several fields use a combined key built from all their values.
                if (dataFieldDefinition._groupingFieldDefinitions.Count == 1)
                    keyBuilder = new _ItemsQueryGroupingKeyBuilder(dataFieldDefinition._groupingFieldDefinitions[0]);
                else
                    keyBuilder = new _ItemsQueryMultiGroupingKeyBuilder(dataFieldDefinition._groupingFieldDefinitions);
            }

            var groups = _this._buildGroups(keyBuilder, parent, dataSlices, groupByOption, aggregator, pluginCollection);

            // Groups are attached to the parent before recursing, so the tree is linked top-down.
            if (parent != null)
            {
                var children = parent._getChildren();
                groups.forEach(group => children.push(group));
            }

            // Every sibling gets its own slice of the remaining options, because shift in the
            // nested call would otherwise shorten the list seen by the next sibling.
            if (groupByOptions.Count > 0)
                foreach (var group in groups)
                    _defaultGroupingsBuilder._buildGroupings(group._dataSlices as _ItemsDataSlices, groupByOptions.slice(), group, aggregator, pluginCollection);

            return groups;
        }

        /// <summary>
        /// One bucket: a grouping key and the indexes of the items that produced it, in the order
        /// they were met.
        /// </summary>
        private sealed class _GroupingIndexes
        {
            public readonly DataValueType key;
            public readonly List<int> indexes;

            public _GroupingIndexes(DataValueType key, int index)
            {
                this.key = key;
                indexes = new List<int>();
                indexes.push(index);
            }

            public void _addIndex(int index)
            {
                indexes.push(index);
            }
        }
    }
}
