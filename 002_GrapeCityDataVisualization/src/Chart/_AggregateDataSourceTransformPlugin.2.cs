/*
 * Computes aggregate rows for the chart's data sources and inserts them back into each source's
 * own item list. transform picks each eligible source and builds the summary rows. With no groupby
 * it makes one summary row over all items. With groupby, _groupBy splits the items and each group
 * aggregates itself. _concatItemsGroupResult then splices every row into the list at a place
 * chosen by the concat type. After all insertions for a source, it is re-indexed and
 * _updateDataField registers schema fields for the new properties. The plugin is used through the
 * shared _defaultPlugin instance, because the constructor is private.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart.Style;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.CoreChart;
using GrapeCity.DataVisualization.Chart.CoreChart.Drawing;
using GrapeCity.DataVisualization.Chart.CoreChart.DataModel;
using GrapeCity.DataVisualization.Chart.CoreChart.Models;
using GrapeCity.DataVisualization.Chart.CoreChart.Shapes;
using GrapeCity.DataVisualization.Chart.CoreChart.Option;
using GrapeCity.DataVisualization.Chart.CoreChart.Common;
namespace GrapeCity.DataVisualization.Chart
{
    public class _AggregateDataSourceTransformPlugin : GrapeCity.DataVisualization.Chart.IDataSourceTransform, GrapeCity.DataVisualization.Chart.IQueryInterface, GrapeCity.DataVisualization.Chart.IPlugin
    {
        public void transform(GrapeCity.DataVisualization.Chart.IDataSourceDictionary dataSourceDictionary, GrapeCity.DataVisualization.Options.ITransformOption option, GrapeCity.DataVisualization.Chart.PluginCollection pluginCollection = null)
        {
            // Any option that is not an aggregate option is ignored, so the transform leaves every
            // data source unchanged.
            if (option is GrapeCity.DataVisualization.Options.IAggregateTransformOption)
            {
                // When names is null, every source is processed. Otherwise only sources whose
                // schema name is in the list are processed.
                System.Collections.Generic.List<System.String> names = option.names;
                foreach (var dataSource in dataSourceDictionary._getDataSources())
                {
                    // Sources that do not expose an item index are skipped, since the rows are
                    // inserted into _items and then re-indexed.
                    if (dataSource is GrapeCity.DataVisualization.Chart.IDataSourceWithDataItemIndex)
                    {
                        var dataSourceWithDataItemIndex = dataSource as GrapeCity.DataVisualization.Chart.IDataSourceWithDataItemIndex;
                        if (names != null)
                        {
                            // A source with a null schema name can never match a names filter, so
                            // it is skipped whenever a filter is given.
                            if ((dataSource._schema._name == null) || (GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf(names, dataSource._schema._name) < 0))
                            {
                                continue;
                            }
                        }
                        GrapeCity.DataVisualization.Options.IAggregateTransformOption aggregateOption = option as GrapeCity.DataVisualization.Options.IAggregateTransformOption;
                        System.Collections.Generic.List<System.String> groupOption = aggregateOption.groupby;
                        System.Collections.Generic.List<System.Object> items = dataSourceWithDataItemIndex._items;
                        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IAggregateOption> aggregates = aggregateOption.aggregate;
                        GrapeCity.DataVisualization.Options.IConcatOption concat = aggregateOption.concat;
                        // A missing concat option means the summary rows are inserted at the start
                        // of the list.
                        GrapeCity.DataVisualization.Options.ConcatType concatType = ((concat != null) ? concat.type : GrapeCity.DataVisualization.Options.ConcatType.Start);
                        System.Collections.Generic.List<System.Object> customPositions = null;
                        // Custom positions are stored as item references, not numbers. The rows
                        // are inserted later, and each earlier insert shifts indexes, so the
                        // target is found again with indexOf at insertion time.
                        switch (concatType)
                        {
                            case GrapeCity.DataVisualization.Options.ConcatType.Custom:
                                {
                                    // concat cannot be null here, because concatType is only
                                    // Custom when concat was given.
                                    customPositions = _mapValuesToPositions(items, concat.customArray);
                                    break;
                                }
                            default:
                                {
                                    customPositions = new System.Collections.Generic.List<System.Object>();
                                    break;
                                }
                        }
                        // Without groupby, one row summarises all items. If aggregates is null or
                        // empty, an empty row is still inserted.
                        if (groupOption == null)
                        {
                            System.Collections.Generic.Dictionary<System.String, GrapeCity.DataVisualization.Options.DataValueType> item = new System.Collections.Generic.Dictionary<System.String, GrapeCity.DataVisualization.Options.DataValueType>();
                            if ((aggregates != null) && (aggregates.Count > 0))
                            {
                                foreach (var aggregate in aggregates)
                                {
                                    if (aggregate != null)
                                    {
                                        // The binding reads aggregate.field from each item, and
                                        // the default aggregator folds the chosen op over the
                                        // whole item list.
                                        _DataItemBinding dataBinding = new _DataItemBinding(aggregate.field);
                                        GrapeCity.DataVisualization.Options.DataValueType value = _DefaultAggregator._defaultAggregator._aggregate(aggregate.op, items, dataBinding);
                                        // The output key defaults to the source field. If both
                                        // outputAs and field are null, the computed value is
                                        // dropped.
                                        var outputAs = (aggregate.outputAs == null) ? aggregate.field : aggregate.outputAs;
                                        if (outputAs != null)
                                        {
                                            // Two aggregates with the same output key cause a
                                            // throw rather than an overwrite. For example, sum and
                                            // avg both on "sales" with no outputAs would clash on
                                            // "sales".
                                            if (!(_Utility._hasProperty<GrapeCity.DataVisualization.Options.DataValueType>(item, outputAs, false)))
                                            {
                                                GrapeCity.DataVisualization.TypeScript.DictionaryExtension.set(item, outputAs, value);
                                            }
                                            else
                                            {
                                                throw new RuntimeError(GrapeCity.DataVisualization.Chart.CoreChart.ErrorCode.DuplicateAggregateOutputName, outputAs, "");
                                            }
                                        }
                                    }
                                }
                            }
                            // Only one row is inserted, so only the first custom position is used,
                            // and it is read without being removed.
                            var customPosition = ((customPositions.Count > 0) ? GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(customPositions, 0) : null);
                            this._concatItemsGroupResult(items, new _DataItemsGroup(item), item, concatType, customPosition);
                        }
                        else
                        {
                            foreach (var group in this._groupBy(dataSourceWithDataItemIndex, groupOption))
                            {
                                // A group whose aggregate result is null adds no row and does not
                                // consume a custom position.
                                var itemsGroupResult = group._aggregate(aggregates);
                                if (itemsGroupResult != null)
                                {
                                    // Each group that produces a row takes the next custom
                                    // position in order. Once the list runs out, the null position
                                    // sends the remaining rows to the end.
                                    var customPosition = (customPositions.Count > 0) ? GrapeCity.DataVisualization.TypeScript.ArrayExtension.shift(customPositions) : null;
                                    this._concatItemsGroupResult(items, group, itemsGroupResult, concatType, customPosition);
                                }
                            }
                        }
                        // Re-indexing happens once, after every row for this source has been
                        // spliced in.
                        dataSourceWithDataItemIndex._reIndexes();
                        // New output keys such as aggregate names only become schema fields here.
                        this._updateDataField(dataSourceWithDataItemIndex);
                    }
                }
            }
        }
        public System.String name { get; private set; }
        public System.String type { get; private set; }
        public System.Double priority { get; private set; }
        public static readonly _AggregateDataSourceTransformPlugin _defaultPlugin = new _AggregateDataSourceTransformPlugin();
        private _AggregateDataSourceTransformPlugin()
        {
            name = "_aggregateDataSource";
            priority = 200;
            type = "dataSourceTransform";
        }
        public GrapeCity.DataVisualization.Chart.IQueryInterface queryInterface(System.String name)
        {
            if ((name == "IDataSourceTransform") || (name == "IPlugin"))
            {
                return this;
            }
            return null;
        }
        /// <summary>
        /// Puts the items into groups by their values for the groupby fields. Groups appear in the
        /// order their first item appears, and each group records its items together with their
        /// original indexes.
        /// </summary>
        private System.Collections.Generic.List<GrapeCity.DataVisualization.Chart._DataItemsGroup> _groupBy(GrapeCity.DataVisualization.Chart.IDataSourceWithDataItemIndex dataSource, System.Collections.Generic.List<System.String> groupOption)
        {
            System.Collections.Generic.List<GrapeCity.DataVisualization.Chart._DataItemsGroup> result = new System.Collections.Generic.List<GrapeCity.DataVisualization.Chart._DataItemsGroup>();
            for (int dataItemIndex = 0; dataItemIndex < dataSource._items.Count; dataItemIndex += 1)
            {
                System.Object dataItem = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(dataSource._items, dataItemIndex);
                // definingValues holds only the groupby fields this item actually has, so the keys
                // can differ from item to item.
                System.Collections.Generic.Dictionary<System.String, GrapeCity.DataVisualization.Options.DataValueType> definingValues = new System.Collections.Generic.Dictionary<System.String, GrapeCity.DataVisualization.Options.DataValueType>();
                if (groupOption != null)
                {
                    foreach (var groupName in groupOption)
                    {
                        if (groupName != null)
                        {
                            if (_Utility._hasProperty<System.Object>(dataItem, groupName, true))
                            {
                                // The key is the groupby name, but the value is read through the
                                // name of the schema data field that groupName maps to.
                                GrapeCity.DataVisualization.TypeScript.DictionaryExtension.set(definingValues, groupName, (_Utility._getPropertyValue(dataItem, dataSource._schema._getDataField(groupName)._name)));
                            }
                        }
                    }
                }
                GrapeCity.DataVisualization.Chart._DataItemsGroup dataGroup = null;
                var isAddedToGroup = false;
                // This is a linear scan over the existing groups, and the first group that matches
                // takes the item. With n items and g groups, the cost is about n times g
                // comparisons.
                foreach (var group in result)
                {
                    if (group._isDuplicate(definingValues))
                    {
                        group._append(dataItem, dataItemIndex);
                        isAddedToGroup = true;
                        break;
                    }
                }
                if (!isAddedToGroup)
                {
                    // No existing group matched, so a new group is started with this item. It is
                    // added at the end, which keeps groups in first-appearance order.
                    dataGroup = new GrapeCity.DataVisualization.Chart._DataItemsGroup(definingValues);
                    dataGroup._append(dataItem, dataItemIndex);
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, dataGroup);
                }
            }
            return result;
        }
        /// <summary>
        /// Works out where one aggregate row goes in items and inserts it there without removing
        /// anything.
        /// </summary>
        private void _concatItemsGroupResult(System.Collections.Generic.List<System.Object> items, _DataItemsGroup group, System.Collections.Generic.Dictionary<System.String, GrapeCity.DataVisualization.Options.DataValueType> result,
        GrapeCity.DataVisualization.Options.ConcatType type, System.Object customPosition)
        {
            int indexToInsert = default;
            switch (type)
            {
                case GrapeCity.DataVisualization.Options.ConcatType.Start:
                    {
                        // Each row is inserted at index 0, so with several groups the later groups
                        // end up before the earlier ones.
                        indexToInsert = 0;
                        break;
                    }
                case GrapeCity.DataVisualization.Options.ConcatType.End:
                    {
                        // This uses the current count, so rows are appended in group order, after
                        // any rows already inserted.
                        indexToInsert = items.Count;
                        break;
                    }
                case GrapeCity.DataVisualization.Options.ConcatType.GroupStart:
                    {
                        if (group._getStartItem() == null)
                        {
                            indexToInsert = 0;
                        }
                        else
                        {
                            // The row goes directly before the group's first item. For items
                            // [a,b,c] with start item b, the index is 1 and the list becomes
                            // [a,row,b,c].
                            indexToInsert = GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf(items, group._getStartItem());
                        }
                        break;
                    }
                case GrapeCity.DataVisualization.Options.ConcatType.GroupEnd:
                    {
                        if (group._getEndItem() == null)
                        {
                            indexToInsert = items.Count;
                        }
                        else
                        {
                            // The row goes just after the group's last item. For items [a,b,c]
                            // with end item b, the index is 2 and the list becomes [a,b,row,c].
                            indexToInsert = (GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf(items, group._getEndItem()) + 1);
                        }
                        break;
                    }
                case GrapeCity.DataVisualization.Options.ConcatType.Custom:
                    {
                        // A null position, from an out-of-range index or exhausted positions,
                        // sends the row to the end.
                        indexToInsert = (customPosition != null) ? GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf(items, customPosition) : items.Count;
                        break;
                    }
            }
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice(items, indexToInsert, 0, result);
        }
        /// <summary>
        /// Turns the custom indexes into references to items in the original list, before any rows
        /// are inserted. Each index from 0 up to count minus 1 maps to that item. Any other index
        /// maps to null, which later means append at the end. For example, indexes [0,5] over three
        /// items give [items[0], null]. A null index list gives an empty result.
        /// </summary>
        private System.Collections.Generic.List<System.Object> _mapValuesToPositions(System.Collections.Generic.List<System.Object> arrayOfItems, System.Collections.Generic.List<System.Int32> indexes)
        {
            if (indexes == null)
            {
                return new System.Collections.Generic.List<System.Object>();
            }
            System.Collections.Generic.List<System.Object> result = new System.Collections.Generic.List<System.Object>();
            foreach (var index in indexes)
            {
                System.Object value = null;
                if ((index >= 0) && (index < arrayOfItems.Count))
                {
                    value = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(arrayOfItems, index);
                }
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, value);
            }
            return result;
        }
        /// <summary>
        /// Makes sure every property on every item has a schema field. A missing field is first
        /// created as a null field. A null field is upgraded to a number field when any item holds
        /// a numeric value for it. Fields that already have another type are left as they are.
        /// </summary>
        private void _updateDataField(GrapeCity.DataVisualization.Chart.IDataSourceWithDataItemIndex dataSource)
        {
            var items = dataSource._items;
            var name = dataSource._schema._name;
            foreach (var item in items)
            {
                foreach (var propertyName in _Utility._getPropertyNames(item, true))
                {
                    var dataField = dataSource._schema._getDataField(propertyName);
                    if (dataField == null)
                    {
                        dataField = new GrapeCity.DataVisualization.Chart._NullDataField(propertyName, name);
                        dataSource._schema._setDataField(propertyName, dataField);
                    }
                    System.Object value = _Utility._getPropertyValue(item, propertyName);
                    // The upgrade is one-way within this pass. Once a field is a number field,
                    // later non-numeric values do not change it back.
                    if (dataField is GrapeCity.DataVisualization.Chart._NullDataField)
                    {
                        if (GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(value) == "number")
                        {
                            GrapeCity.DataVisualization.Chart.IDataField numberDataField = new GrapeCity.DataVisualization.Chart._NumberDataField(propertyName, name);
                            dataSource._schema._setDataField(propertyName, numberDataField);
                        }
                    }
                }
            }
        }
    }
}
