/*
 * Supplies a date parser that delegates to _Globalize, and a binding that reads a single named
 * field from a data item as a DataValueType. For fields marked as date fields, the binding turns
 * dates, and strings its parser can read, into dates. Any other value is returned as it was
 * converted.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInDateParser : IDateParser
    {
        public GrapeCity.DataVisualization.TypeScript.Date parse(string value, string format)
        {
            return _Globalize._parseDate(value, format);
        }
    }
    public class _DataFieldBinding : _BaseBinding<GrapeCity.DataVisualization.Options.DataValueType>
    {
        private readonly IDataField _dataField;
        public _DataFieldBinding(IDataField dataField) : base(dataField._getName())
        {
            this._dataField = dataField;
        }
        /// <summary>
        /// The whole path is kept as one segment, so a field name is never broken into parts. A
        /// null path gives an empty list.
        /// </summary>
        protected override List<string> _splitPath(string path)
        {
            if (path != null)
            {
                return new List<string>(new string[] {
                path});
            }
            return new List<string>();
        }
        protected override GrapeCity.DataVisualization.Options.DataValueType _convert(object value)
        {
            GrapeCity.DataVisualization.Options.DataValueType dataValue = _DataValueTypeUtility._toDataValueTypeOrNull(value);
            // Only IDateDataField fields get date handling; every other field returns the plain
            // converted value.
            if (this._dataField is IDateDataField)
            {
                if (_DataValueTypeUtility._isDate(dataValue))
                {
                    return (GrapeCity.DataVisualization.Options.DataValueType)_DataValueTypeUtility._toDate(dataValue);
                }
                if (_DataValueTypeUtility._isString(dataValue))
                {
                    GrapeCity.DataVisualization.TypeScript.Date date = ((IDateDataField)this._dataField)._dateParser()._parseDate(_DataValueTypeUtility._toString(dataValue));
                    // When the field's parser returns null for a string, the string value itself
                    // is returned.
                    if (date != null)
                    {
                        return (GrapeCity.DataVisualization.Options.DataValueType)date;
                    }
                }
            }
            return dataValue;
        }
        protected override object _getValueFromUnsupportedPath(object obj, string path)
        {
            // Paths the base binding cannot follow give null and do not raise an error.
            return (object)null;
        }
    }
}
