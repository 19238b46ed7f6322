/*
 * Holds filter conditions as immutable values: a field condition pairs a data field with an
 * operator string and a comparison value, and a group holds child conditions joined by an
 * operator. Both implement IFilterCondition, so groups can nest field conditions and other groups
 * into a tree.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public class _FieldFilterCondition : IFieldFilterCondition, IFilterCondition
    {
        public _FieldFilterCondition(IDataField dataField, string oper, DataValueType value, IFilterConfig config = null)
        {
            _dataField = dataField;
            _operator = oper;
            _value = value;
            // When no config is given, a new _FilterConfig built from a null bool is used, so
            // _config is never null after construction.
            _config = config ?? new _FilterConfig(default(bool?));
        }

        public string _operator { get; private set; }

        public IDataField _dataField { get; private set; }

        public DataValueType _value { get; private set; }

        public IFilterConfig _config { get; private set; }
    }

    public class _FilterConditions : IFilterConditions, IFilterCondition
    {
        public _FilterConditions(string oper, List<IFilterCondition> conditions)
        {
            _operator = oper;
            _conditions = conditions;
        }

        public string _operator { get; private set; }

        public List<IFilterCondition> _conditions { get; private set; }
    }
}
