/*
 * Represents one node of a hierarchical point tree. The constructor records a name, parent and
 * key, converts the incoming value to a nullable double, and starts with an empty child list that
 * callers fill by pushing into the list returned by _getChildren. _getSummaryValue recurses over
 * that list, sums the descendants and caches the result, so it should be read only after the tree
 * is fully built. Path, depth, root and value definition are left to subclasses.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseHierarchicalPointDataModel : _PointDataModel, IBaseHierarchicalPointData
    {
        private readonly string _pointName;

        private readonly IAggregateValueEncodingDefinition _valueEncodingDefinition;

        private double? _pointValue;

        private double? _summaryValue;

        private readonly List<IBaseHierarchicalPointData> _children;

        private readonly IBaseHierarchicalPointData _parent;

        public abstract List<string> _path();

        public abstract string _valueDefinition();

        public abstract int _depth();

        public abstract IRootHierarchicalPointData _root();

        public _BaseHierarchicalPointDataModel(string name, IBaseHierarchicalPointData parent, IAggregateValueEncodingDefinition valueDefinition,
                                            IDataSlices dataSlices,
                                            DataValueType key,
                                            DataValueType value,
                                            Dictionary<string, DataValueType> extendValues,
                                            _Map<string, DataValueType> aggregateValues) : base(dataSlices, extendValues, aggregateValues)
        {
            _pointName = name;
            _valueEncodingDefinition = valueDefinition;
            // _getValue runs before key, parent and children are assigned; it relies only on
            // _valueEncodingDefinition, which is set on the line above.
            _pointValue = _getValue(value);
            this.key = key;
            _summaryValue = null;
            _parent = parent;
            _children = new List<IBaseHierarchicalPointData>();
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
            // Null means not yet computed, so a leaf with a null value is recomputed on every
            // call. A node with children always caches a number, and children pushed after that
            // first call are not counted.
            if (_summaryValue == null)
            {
                var children = _getChildren();
                if (children.Count > 0)
                {
                    // Starts at 0 and skips null child summaries, so children 2, null and 5 give
                    // 7, and children that are all null give 0 rather than null.
                    _summaryValue = 0;
                    foreach (var v in children)
                    {
                        var sv = v._getSummaryValue();
                        if (sv != null)
                        {
                            _summaryValue += sv;
                        }
                    }
                }
                else
                {
                    _summaryValue = _value();
                }
            }
            return _summaryValue;
        }

        public GrapeCity.DataVisualization.Options.DataValueType key { get; private set; }

        private double? _getValue(DataValueType value)
        {
            if (_valueEncodingDefinition != null)
                _item()[_valueEncodingDefinition._fieldDefinition._getFieldName()] = value;
            return _getDoubleValue(value);
        }

        private double? _getDoubleValue(DataValueType value)
        {
            if (value == null)
                return null;

            // Dates convert through valueOf, and booleans become 1 or 0, so true gives 1.
            if (_DataValueTypeUtility._isDate(value))
                return ((Date)value).valueOf();

            if (_DataValueTypeUtility._isBoolean(value))
                return (_DataValueTypeUtility._toBool(value) ? 1 : 0);

            if (_DataValueTypeUtility._isNumber(value))
            {
                var numberValue = _DataValueTypeUtility._toNumber(value);

                // A negative number yields null, so -3 becomes null and then adds nothing to a
                // parent's summary.
                if (numberValue < 0)
                    return null;
            }

            return (double?)value;
        }

        public List<IBaseHierarchicalPointData> _getChildren()
        {
            return _children;
        }

        public IBaseHierarchicalPointData _getParent()
        {
            return _parent;
        }
    }
}
