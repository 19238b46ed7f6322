// Plain copy, moved unchanged from _Others2.cs (by way of _Others2.out.cs); the other copy in _DataFieldExtension.cs reads hidden constants.
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataFieldExtension
    {
        /// <summary>
        /// Follows bin fields back through originalField until it reaches a field that is not a bin
        /// field, so a bin of a bin resolves to the field beneath both. A non-bin field, or null,
        /// comes back unchanged.
        /// </summary>
        public static IDataField _getDataField(IDataField dataField)
        {
            if (dataField is IBinDataField)
            {
                return _getDataField((dataField as IBinDataField).originalField());
            }
            return dataField;
        }
        /// <summary>
        /// Reads the value under the field's name. For an array, it is the first item whose value
        /// is not null; for an object, that object's value. For null or any other kind of input,
        /// the result is null.
        /// </summary>
        public static GrapeCity.DataVisualization.Options.DataValueType _toValue(IDataField dataField, object items)
        {
            if (items == null)
            {
                return null;
            }
            GrapeCity.DataVisualization.Options.DataValueType result = null;
            if (GrapeCity.DataVisualization.TypeScript.Array.isArray(items))
            {
                using (List<object>.Enumerator enumerator = GrapeCity.DataVisualization.TypeScript.Extensions.asArray<object>(items).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        GrapeCity.DataVisualization.Options.DataValueType itemValue = _DataSourceUtility._dataValue(enumerator.Current, dataField._getName());
                        if (itemValue != (GrapeCity.DataVisualization.Options.DataValueType)null)
                        {
                            result = itemValue;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(items) == "object")
                {
                    result = _DataSourceUtility._dataValue(items, dataField._getName());
                }
            }
            // A string value on a date field is parsed with the field's date parser and returned
            // as a date value. When parsing gives null, or the field is not a date field, the
            // value is returned as read.
            if (_DataValueTypeUtility._isString(result))
            {
                if (dataField is IDateDataField)
                {
                    GrapeCity.DataVisualization.TypeScript.Date date = ((IDateDataField)dataField)._dateParser()._parseDate(_DataValueTypeUtility._toString(result));
                    if (date != null)
                    {
                        return _DataValueTypeUtility._fromDateOrNull(date);
                    }
                }
            }
            return result;
        }
    }
}
