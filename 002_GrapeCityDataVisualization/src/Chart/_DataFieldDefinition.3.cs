/*
 * Pairs a data field with a display format and label, and compares definitions by their format and
 * underlying field.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataFieldDefinition : IDataFieldDefinition , IEquatable<IDataFieldDefinition>
    {
        public _DataFieldDefinition(IDataField dataField, string format, string label)
        {
            _dataField = dataField;
            _format = format;
            // A null label falls back to the field's own name.
            _label = label ?? _dataField._name;
        }

        public IDataField _dataField { get; private set; }
        public string _format { get; private set; }
        public string _label { get; private set; }

        public IDataField _getDataField()
        {
            return _dataField;
        }

        public string _getFieldName()
        {
            return _dataField._name;
        }

        /// <summary>
        /// Equal when it is the same reference, or when the other is a _DataFieldDefinition with
        /// the same format and a field that reports equality. Labels are not compared, so
        /// definitions that differ only in label count as equal. Other IDataFieldDefinition
        /// implementations are never equal.
        /// </summary>
        public bool equalsWith(IDataFieldDefinition definition)
        {
            if (this == definition)
            {
                return true;
            }

            if (definition is _DataFieldDefinition)
            {
                if (_format == (definition as _DataFieldDefinition)._format)
                {
                    return (definition as _DataFieldDefinition)._dataField.equalsWith(_dataField);
                }
                return false;
            }
            return false;
        }
    }
}
