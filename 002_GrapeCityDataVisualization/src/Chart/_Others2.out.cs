// Copies kept out of the build, moved unchanged from _Others2.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataFieldExtension
    {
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

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataSchemaBuilder
    {
        public IDataSchema _buildDataSchema(string dataSourceName, List<object> items, IDateStringParser dateStringParser)
        {
            return new _DataSchema(this._analyseItems(dataSourceName, items, dateStringParser), dataSourceName);
        }
        public IDataSchema _buildEmptyDataSchema()
        {
            return new _DataSchema(new Dictionary<string, IDataField>(), null);
        }
        protected virtual Dictionary<string, IDataField> _analyseItems(string dataSourceName, List<object> items, IDateStringParser dateStringParser)
        {
            Dictionary<string, IDataField> fields = new Dictionary<string, IDataField>();
            foreach (object item in items)
            {
                if (item == null)
                {
                    continue;
                }
                foreach (string name in _Utility._getPropertyNames(item, true))
                {
                    IDataField field = DictionaryExtension.@get<string, IDataField>(fields, name);
                    if (field == null)
                    {
                        field = new _NullDataField(name, dataSourceName);
                        DictionaryExtension.@set<string, IDataField>(fields, name, field);
                    }
                    object propertyValue = _Utility._getPropertyValue(item, name);
                    if (!(field is INullDataField))
                    {
                        continue;
                    }
                    if (_Utility._anyObjectIsNumber(propertyValue))
                    {
                        field = new _NumberDataField(name, dataSourceName);
                        DictionaryExtension.@set<string, IDataField>(fields, name, field);
                    }
                    else if (_Utility._anyObjectIsString(propertyValue))
                    {
                        if (dateStringParser == null)
                        {
                            field = new _StringDataField(name, dataSourceName);
                        }
                        else if (dateStringParser._parseDate(_Utility._anyObjectToString(propertyValue)) == null)
                        {
                            field = new _StringDataField(name, dataSourceName);
                        }
                        else
                        {
                            field = new _DateDataField(name, dataSourceName, dateStringParser);
                        }
                        DictionaryExtension.@set<string, IDataField>(fields, name, field);
                    }
                    else if (_Utility._anyObjectIsDate(propertyValue))
                    {
                        field = new _DateDataField(name, dataSourceName, dateStringParser);
                        DictionaryExtension.@set<string, IDataField>(fields, name, field);
                    }
                    else if (_Utility._anyObjectIsBoolean(propertyValue))
                    {
                        field = new _BooleanDataField(name, dataSourceName);
                        DictionaryExtension.@set<string, IDataField>(fields, name, field);
                    }
                }
            }
            return fields;
        }
    }
}
