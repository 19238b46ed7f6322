/*
 * Adds summary rows to items data sources: it computes aggregate values either over all of a
 * source's items or per group of items that share the same groupby field values, and inserts each
 * result as a new item into that source's own item list. transform drives the work for each
 * matching source: it resolves custom anchor items, builds groups with _groupBy, inserts each row
 * with _concat, then reindexes and calls _refreshSchema so the new keys get data fields. The
 * constructor is private, so the only instance is the shared _defaultPlugin, and its single
 * aggregator serves the ungrouped case and every group.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines the Aggregate data source transform plugin.
    /// </summary>
    public class _AggregateDataSourceTransformPlugin : IDataSourceTransform, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Defines the _defaultPlugin.
        /// </summary>
        public readonly static _AggregateDataSourceTransformPlugin _defaultPlugin = new _AggregateDataSourceTransformPlugin();

        /// <summary>
        /// Defines the _aggregator.
        /// </summary>
        private readonly IAggregator _aggregator;

        /// <summary>
        /// Defines the _name.
        /// </summary>
        private string _name;

        /// <summary>
        /// Defines the _type.
        /// </summary>
        private string _type;

        /// <summary>
        /// Defines the _priority.
        /// </summary>
        private double _priority;

        /// <summary>
        /// Initializes a new instance of the <see cref="_AggregateDataSourceTransformPlugin"/> class.
        /// </summary>
        private _AggregateDataSourceTransformPlugin()
        {
            // The same aggregator instance is given to every _DataItemsGroup built here, so
            // grouped and ungrouped results use one implementation.
            this._aggregator = (new _DefaultAggregator());
            this.name = ("aggregate");
            this.type = _BuildInDataSourceTransformCollection._pluginType;
            this.priority = (0);
            return;
        }

        /// <summary>
        /// The transform.
        /// </summary>
        /// <param name="dataSourceDictionary">The dataSourceDictionary<see cref="IDataSourceDictionary"/>.</param>
        /// <param name="option">The option<see cref="ITransformOption"/>.</param>
        /// <param name="dateParser">The dateParser<see cref="IDateParser"/>.</param>
        /// <param name="pluginCollection">The pluginCollection<see cref="PluginCollection"/>.</param>
        public void transform(IDataSourceDictionary dataSourceDictionary, ITransformOption option, IDateParser dateParser, PluginCollection pluginCollection = null)
        {
            List<object> custom = default;
            // Options of any other type are ignored and no source is changed.
            if ((!(option is IAggregateTransformOption)))
            {
                return;
            }
            var names = option.names;
            foreach (var ds in dataSourceDictionary._getDataSources())
            {
                if ((!(ds is IItemsDataSource)))
                {
                    continue;
                }
                var itemsDs = ds as IItemsDataSource;
                // When names is null every items source is transformed; otherwise only sources
                // whose schema name is listed, and unnamed sources are skipped.
                if (names != null)
                {
                    if (ds._schema._name == null || names.indexOf(ds._schema._name) < 0)
                    {
                        continue;
                    }
                }
                var aggregateOption = option as IAggregateTransformOption;
                var groupby = aggregateOption.groupby;
                var items = itemsDs._items;
                var aggregate = aggregateOption.aggregate;
                var concatOption = aggregateOption.concat;
                // With no concat option, results go to the front of the list (Start).
                var concatType = (concatOption != null) ? concatOption.type : ConcatType.Start;
                custom = new List<object>();
                if (concatType == ConcatType.Custom)
                {
                    // Anchors are resolved to item objects before anything is inserted, because
                    // each insertion shifts positions. For example, customArray [2] keeps pointing
                    // at the item that was at index 2 even after a row is inserted ahead of it.
                    custom = this._resolveCustom(items, concatOption.customArray);
                }

                // Without groupby, the whole source yields exactly one summary row, even when
                // aggregate is null or empty.
                if (groupby == null)
                {
                    var groupValues = new Dictionary<string, DataValueType>();
                    if (aggregate != null && aggregate.Count > 0)
                    {
                        foreach (var aggregateInfo in aggregate)
                        {
                            if (aggregateInfo != null)
                            {
                                var field = new _DataItemBinding(aggregateInfo.field);
                                var aggregateValue = this._aggregator._aggregate(aggregateInfo.op, items, field);
                                // The alias falls back to the field name; if both are null, the
                                // computed value is discarded.
                                var outputAsField = (aggregateInfo.outputAs != null) ? aggregateInfo.outputAs : aggregateInfo.field;
                                if (outputAsField != null)
                                {
                                    // Two entries that resolve to the same output name throw
                                    // DuplicateAggregateAlias, e.g. sum of "x" and max of "x" both
                                    // without outputAs.
                                    if (!_Utility._hasProperty(groupValues, outputAsField, false))
                                    {
                                        DictionaryExtension.@set(groupValues, outputAsField, aggregateValue);
                                    }
                                    else
                                    {
                                        throw new RuntimeError(ErrorCode.DuplicateAggregateAlias, outputAsField, "");
                                    }
                                }
                            }
                        }
                    }

                    // Only the first anchor is used here, since there is a single row to place.
                    var customValue = (custom.Count > 0) ? custom.@get(0) : null;
                    // The group passed here has had no items appended, so GroupStart and GroupEnd
                    // depend on what an empty group reports as its start and end items.
                    this._concat(items, new _DataItemsGroup(groupValues, this._aggregator), groupValues, concatType, customValue);
                }
                else
                {
                    // All groups are formed from the list before any row is inserted, so inserted
                    // rows never join a group.
                    foreach (var group in this._groupBy(itemsDs, groupby))
                    {
                        // A group whose _aggregate returns null adds no row and consumes no
                        // anchor.
                        var groupValues = group._aggregate(aggregate);
                        if (groupValues != null)
                        {
                            // shift consumes anchors in group order: the nth emitted row uses the
                            // nth anchor, and once they run out the row goes to the end.
                            var customValue = (custom.Count > 0) ? custom.shift() : null;
                            this._concat(items, group, groupValues, concatType, customValue);
                        }
                    }
                }

                // Reindexing follows all insertions so indexes match the enlarged list.
                itemsDs._reIndexes(null);
                this._refreshSchema(itemsDs);
            }

            return;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string name
        {
            get { return this._name; }
            // Setters are private; the values are fixed by the constructor.
            private set { this._name = value; }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        public string type
        {
            get { return this._type; }
            private set { this._type = value; }
        }

        /// <summary>
        /// Gets the priority.
        /// </summary>
        public double priority
        {
            get { return this._priority; }
            private set { this._priority = value; }
        }

        /// <summary>
        /// The queryInterface.
        /// </summary>
        /// <param name="name">The name<see cref="string"/>.</param>
        /// <returns>The <see cref="IQueryInterface"/>.</returns>
        public IQueryInterface queryInterface(string name)
        {
            // Only these two names return this plugin; any other name, including "IPlugin", gives
            // null.
            if (name == "IDataSourceTransform" || name == "ITransform")
            {
                return this;
            }

            return null;
        }

        /// <summary>
        /// The _groupBy.
        /// </summary>
        /// <param name="dataSource">The dataSource<see cref="IItemsDataSource"/>.</param>
        /// <param name="groupby">The groupby<see cref="List{string}"/>.</param>
        /// <returns>The <see cref="List{_DataItemsGroup}"/>.</returns>
        private List<_DataItemsGroup> _groupBy(IItemsDataSource dataSource, List<string> groupby)
        {
            // Groups are kept in order of first appearance, and each item is checked against every
            // existing group, so the cost grows with items times groups.
            var groups = new List<_DataItemsGroup>();
            for (var index = 0; index < dataSource._items.Count; index++)
            {
                var item = dataSource._items.@get(index);
                Dictionary<string, DataValueType> fieldValues = new Dictionary<string, DataValueType>();
                if (groupby != null)
                {
                    foreach (var field in groupby)
                    {
                        if (field != null)
                        {
                            // A groupby field missing from the item is left out of its key
                            // dictionary instead of being stored as null.
                            if (_Utility._hasProperty(item, field, true))
                            {
                                // The key is the groupby field name, but the value is read under
                                // the name of the schema data field it maps to.
                                DictionaryExtension.@set(fieldValues, field, _DataValueTypeUtility._toDataValueTypeOrNull(_Utility._getPropertyValue(item, dataSource._schema._getDataField(field)._getName())));
                            }
                        }
                    }
                }

                var foundGroup = false;
                foreach (var group in groups)
                {
                    // An item joins the first group whose key matches; e.g. items
                    // {c:"a"},{c:"b"},{c:"a"} grouped by "c" give group "a" holding indexes 0 and
                    // 2, then group "b" with index 1, if _isDuplicate treats equal values as a
                    // match.
                    if (group._isDuplicate(fieldValues))
                    {
                        foundGroup = true;
                        group._append(item, index);
                        break;
                    }
                }

                if (!foundGroup)
                {
                    var group = new _DataItemsGroup(fieldValues, this._aggregator);
                    group._append(item, index);
                    groups.push(group);
                }
            }

            return groups;
        }

        /// <summary>
        /// The _concat.
        /// </summary> 
        /// <param name="items">The items<see cref="List{Object}"/>.</param>
        /// <param name="group">The group<see cref="_DataItemsGroup"/>.</param>
        /// <param name="fieldValues">The fieldValues<see cref="Dictionary{string, DataValueType}"/>.</param>
        /// <param name="concatType">The concatType<see cref="ConcatType"/>.</param>
        /// <param name="custom">The custom<see cref="Object"/>.</param>
        private void _concat(List<object> items, _DataItemsGroup group, Dictionary<string, DataValueType> fieldValues, ConcatType concatType, object custom)
        {
            // index starts at 0, so GroupStart with no start item inserts at the front.
            int index = default;
            switch (concatType)
            {
                case ConcatType.Start:
                    index = 0;
                    break;
                case ConcatType.End:
                    index = items.Count;
                    break;
                case ConcatType.GroupStart:
                    if (group._getStartItem() != null)
                    {
                        // indexOf searches the current list, so positions already account for rows
                        // inserted for earlier groups.
                        index = items.indexOf(group._getStartItem());
                    }

                    break;
                case ConcatType.GroupEnd:
                    if (group._getEndItem() != null)
                    {
                        // One past the group's last item places the row directly after the group.
                        index = items.indexOf(group._getEndItem()) + 1;
                    }
                    else
                    {
                        index = items.Count;
                    }

                    break;
                case ConcatType.Custom:
                    // A null anchor, from an out-of-range index or an exhausted list, sends the
                    // row to the end.
                    index = (custom != null) ? items.indexOf(custom) : items.Count;
                    break;
            }

            // A delete count of 0 makes splice a pure insertion of one new item built from
            // fieldValues.
            items.splice(new int?(index), new int?(0), _DataValueTypeUtility._toObjectItem(fieldValues));
        }

        /// <summary>
        /// The _resolveCustom.
        /// </summary>
        /// <param name="items">The items<see cref="List{Object}"/>.</param>
        /// <param name="indexes">The indexes<see cref="List{int}"/>.</param>
        /// <returns>The <see cref="List{Object}"/>.</returns>
        private List<object> _resolveCustom(List<object> items, List<int> indexes)
        {
            // With no index list there are no anchors, so every Custom row is placed at the end.
            if (indexes == null)
            {
                return new List<object>();
            }

            var arr = new List<object>();
            foreach (var i in indexes)
            {
                object item = null;
                // Out-of-range indexes keep a null placeholder, so the anchor list stays aligned
                // with the order in which rows are emitted.
                if (i >= 0 && i < items.Count)
                {
                    item = items.@get(i);
                }

                arr.push(item);
            }

            return arr;
        }

        /// <summary>
        /// The _refreshSchema.
        /// </summary>
        /// <param name="itemsData">The itemsData<see cref="IItemsDataSource"/>.</param>
        private void _refreshSchema(IItemsDataSource itemsData)
        {
            // Every property of every item is visited, so keys added by aggregation are picked up
            // along with existing ones.
            var items = itemsData._items;
            var name = itemsData._schema._name;
            foreach (var item in items)
            {
                foreach (var key in _Utility._getPropertyNames(item, true))
                {
                    var dataField = itemsData._schema._getDataField(key);
                    if (dataField == null)
                    {
                        // An unknown key first gets a null data field under the source's schema
                        // name.
                        dataField = new _NullDataField(key, name);
                        itemsData._schema._setDataField(key, dataField);
                    }

                    var value = _Utility._getPropertyValue(item, key);
                    // Only null fields are upgraded, and only to a number field when this item's
                    // value has type "number"; a key that is null on one item and numeric on a
                    // later one is upgraded once the number is seen.
                    if (dataField is INullDataField)
                    {
                        if (Functions.TypeOf(value) == "number")
                        {
                            dataField = new _NumberDataField(key, name);
                            itemsData._schema._setDataField(key, dataField);
                        }
                    }
                }
            }

            return;
        }
    }
}
