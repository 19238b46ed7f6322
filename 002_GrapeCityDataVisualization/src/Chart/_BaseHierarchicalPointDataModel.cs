/*
 * Models one node of a hierarchical point tree: it keeps a name, key and parent link, starts with
 * an empty child list, and converts the raw data value to a number when it is built. Subclasses
 * supply the node's path, depth, value definition and root. The summary value is computed on
 * demand. It sums the children's summaries recursively, falls back to the node's own value on
 * leaves, and is cached once it is non-null.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseHierarchicalPointDataModel : _PointDataModel, IBaseHierarchicalPointData
    {
        private readonly string _pointName;

        private readonly IAggregateValueEncodingDefinition _valueEncodingDefinition;

        public abstract List<string> _path();

        public abstract string _valueDefinition();

        public abstract int _depth();

        public abstract IRootHierarchicalPointData _root();

        private readonly List<IBaseHierarchicalPointData> _children;

        private readonly IBaseHierarchicalPointData _parent;

        //初始不赋初值
        private double? _pointValue;

        //初始不赋初值
        private double? _summaryValue;

        public _BaseHierarchicalPointDataModel(
            string name,
            IBaseHierarchicalPointData parent,
            IAggregateValueEncodingDefinition valueDefinition,
            IDataSlices dataSlices,
            DataValueType key,
            DataValueType value,
            Dictionary<string, DataValueType> extendValues,
            _Map<string, DataValueType> aggregateValues) : base(
                dataSlices,
                extendValues,
                aggregateValues)
        {
            _pointName = name;

            _children = new List<IBaseHierarchicalPointData>();

            _parent = parent;

            _pointValue = _updateValue(value);//预先更新值，为汇总做数据准备

            _valueEncodingDefinition = valueDefinition;

            this.key = key;
        }

        public string _name()
        {
            return _pointName;
        }

        public double? _value()
        {
            return _pointValue;
        }

        public double? _getSummaryValue()
        {
            // Example: children with summaries 3, null and 5 give 8, and a node with no children
            // returns its own value. A null result is not cached, so it is recomputed on each
            // call. Once set, the cache is not cleared when children are added later, so it should
            // be read only after the tree is built.
            if (!_summaryValue.HasValue)
            {
                //默认汇总
                var children = _getChildren();
                _summaryValue = 0;
                using (var enumerator = children.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var value = enumerator.Current._getSummaryValue();
                        if (value.HasValue)
                        {
                            _summaryValue = (_summaryValue ?? 0) + value;
                        }
                    }
                }
                // This runs after the loop because the loop leaves 0 on a node with no children.
                // It replaces that 0 with the node's own value, which may be null.
                if (children.Count <= 0)
                {
                    _summaryValue = _value();
                }
            }
            return _summaryValue;
        }

        private double? _updateValue(DataValueType value)
        {
            if (_valueEncodingDefinition != null)
            {
                _setItem(_valueEncodingDefinition._fieldDefinition._getDataField()._getEncodingName(), value);
            }
            return _toNumberValue(value);
        }

        /// <summary>
        /// Maps a raw value to a number. Strings give null, dates give their valueOf result and
        /// booleans give 1 or 0. Numbers stay as they are unless they are NaN or negative, which
        /// give null. For example, -2 gives null and true gives 1.
        /// </summary>
        private double? _toNumberValue(DataValueType value) => _DataValueTypeUtility._isString(value) ? null //无法转换的字符串
            : _DataValueTypeUtility._isDate(value) ? new double?(((Date)value).valueOf()) //时间用Date对象表示
            : _DataValueTypeUtility._isBoolean(value) ? (_DataValueTypeUtility._toBool(value) ? 1 : 0)
            : _DataValueTypeUtility._isNumber(value) ? (Functions.isNaN(_DataValueTypeUtility._toNumber(value)) || _DataValueTypeUtility._toNumber(value) < 0 ? null : (double?)value) : (double?)value;

        public List<IBaseHierarchicalPointData> _getChildren()
        {
            return _children;
        }

        public IBaseHierarchicalPointData _getParent()
        {
            return _parent;
        }

        public DataValueType key { get; private set; }
    }
}
