/*
 * Collects the data items that share one set of group key values and turns them into a single
 * output record. Items are added through _append, which also records the first-appended item and
 * the one with the highest data index. _aggregate copies the key values and adds one aggregated
 * value per option using the supplied IAggregator. _isDuplicate tells whether another key set
 * matches this group's keys.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataItemsGroup
    {
        private readonly IAggregator _aggregator;
        private readonly Dictionary<string, DataValueType> _groupFields;
        private readonly List<object> _items;
        private int _startItemIndex;
        private object _startItem;
        private int _endItemIndex;
        private object _endItem;
        public _DataItemsGroup(Dictionary<string, DataValueType> groupfields, IAggregator aggregator)
        {
            _aggregator = aggregator;
            // -1 marks that no item has been appended yet.
            _startItemIndex = -1;
            _startItem = null;
            _endItemIndex = -1;
            _endItem = null;
            _groupFields = groupfields;
            _items = new List<object>();
        }


        public object _getStartItem()
        {
            return _startItem;
        }

        public object _getEndItem()
        {
            return _endItem;
        }

        /// <summary>
        /// The start item is the first one appended, not the one with the lowest index, while the
        /// end item follows the highest index seen. Appending indices 5, 2 and 7 gives start index
        /// 5 and end index 7.
        /// </summary>
        public void _append(object item, int index /* data index */)
        {
            _items.push(item);
            if (_startItemIndex == -1)
            {
                _startItemIndex = index;
                _startItem = item;
                _endItem = item;
            }
            if (index > _endItemIndex)
            {
                _endItemIndex = index;
                _endItem = item;
            }
        }

        /// <summary>
        /// Each option aggregates over all appended items. The output name is outputAs, or else the
        /// input field, so an option on field "region" without outputAs throws DuplicateFieldName
        /// when "region" is already a group key. Null options are skipped, and when the name is
        /// null the value is computed but not stored.
        /// </summary>
        public Dictionary<string, DataValueType> _aggregate(List<IAggregateOption> aggrateOptions)
        {
            var groupData = new Dictionary<string, DataValueType>();

            //复制关系列
            foreach (var field in _Utility._getPropertyNames(this._groupFields, true))
            {
                groupData.set(field, _groupFields.get(field));
            }

            //空聚合返回
            if (aggrateOptions == null || aggrateOptions.Count == 0)
                return groupData;

            _DataItemBinding inputBinding = null;
            DataValueType aggregatedValue = default;

            foreach (var aggregateOption in aggrateOptions)
            {
                if (aggregateOption == null)
                    continue;

                inputBinding = new _DataItemBinding(aggregateOption.field);
                aggregatedValue = _aggregator._aggregate(aggregateOption.op, _items, inputBinding);

                // 输出到新字段
                var fieldName = aggregateOption.outputAs != null
                    ? aggregateOption.outputAs
                    : aggregateOption.field;
                if (fieldName != null)
                {
                    if (!_Utility._hasProperty(groupData, fieldName, true))
                    {
                        groupData.set(fieldName, aggregatedValue);
                    }
                    else
                    {
                        throw new RuntimeError(ErrorCode.DuplicateFieldName, fieldName, "11");
                    }
                }
            }

            return groupData;
        }

        /// <summary>
        /// Only this group's key names are checked, so extra keys in the argument are ignored, and
        /// a group with no keys matches only an argument with no keys. Two null values count as
        /// equal, and two Date values that differ as DataValueType still match when their toString
        /// results are the same.
        /// </summary>
        public bool _isDuplicate(Dictionary<string, DataValueType> groupfields)
        {
            if (_Utility._getPropertyNames(this._groupFields, true).Count <= 0)
            {
                //无分组事件
                if (_Utility._getPropertyNames(groupfields, true).Count <= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            DataValueType value1, value2;
            //比较每一列的每一项，如果新旧值不相等的话，
            foreach (var field in _Utility._getPropertyNames(this._groupFields, true))
            {
                value2 = groupfields.get(field);
                value1 = this._groupFields.get(field);

                if (value1 == null)
                {
                    if (value2 == null)
                        continue;

                    return false;
                }

                if (value1 != value2)
                {
                    // 字符串Date转换为toString()再比较。
                    if (!(value1.Value is Date) || !(value2.Value is Date))
                    {
                        return false;
                    }

                    if (value1.toString() == value2.toString())
                        continue;

                    return false;
                }
            }

            return true;
        }
    }
}
