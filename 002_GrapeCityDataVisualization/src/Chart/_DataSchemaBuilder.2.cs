// Plain copy, moved unchanged from _Others2.cs (by way of _Others2.out.cs); the other copy in _DataSchemaBuilder.cs reads hidden constants.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataSchemaBuilder
    {
        /// <summary>
        /// A null data option throws OptionError before any work. The date parser is built from the
        /// option's date formats and the plugins, and the schema takes the option's name.
        /// </summary>
        public IDataSchema _buildDataSchema(
            List<object> items,
            IDataOption dataOption,
            PluginCollection pluginCollection = null
        ) {
            if (dataOption == null) throw new OptionError(ErrorCode.EmptyDataOption, dataOption);
            var dateStringParser = new _DateStringParser(dataOption.dateFormats, pluginCollection);
            var fields = _analyseItems(items, dateStringParser, dataOption);
            return new _DataSchema(fields, dataOption.name);
        }
        public IDataSchema _buildDataSchema(string dataSourceName, List<object> items, IDateStringParser dateStringParser)
        {
            return new _DataSchema(this._analyseItems(dataSourceName, items, dateStringParser), dataSourceName);
        }
        /// <summary>
        /// A schema with no fields and a null name.
        /// </summary>
        public IDataSchema _buildEmptyDataSchema()
        {
            return new _DataSchema(new Dictionary<string, IDataField>(), null);
        }
        protected virtual Dictionary<string, IDataField> _analyseItems(List<object> items, IDateStringParser dateStringParser, IDataOption dataOption)
        {
            return this._analyseItems(dataOption.name, items, dateStringParser);
        }
        /// <summary>
        /// The type of each property name is decided by the first item with a number, string, date
        /// or boolean value for it. Values of any other kind, such as null, keep the placeholder
        /// null field so a later item can decide. For example, items {a: null}, {a: "x"}, {a: 5}
        /// give a string field for a, if the parser returns null for "x"; the third item is then
        /// ignored.
        /// </summary>
        protected virtual Dictionary<string, IDataField> _analyseItems(string dataSourceName, List<object> items, IDateStringParser dateStringParser)
        {
            Dictionary<string, IDataField> fields = new Dictionary<string, IDataField>();
            foreach (object item in items)
            {
                // Null items add no fields and decide no types.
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
                    // Once a field is no longer a null field its type is fixed, so later values
                    // for the name are not examined.
                    if (!(field is INullDataField))
                    {
                        continue;
                    }
                    // The order of checks sets precedence: number, then string, then date, then
                    // boolean.
                    if (_Utility._anyObjectIsNumber(propertyValue))
                    {
                        field = new _NumberDataField(name, dataSourceName);
                        DictionaryExtension.@set<string, IDataField>(fields, name, field);
                    }
                    else if (_Utility._anyObjectIsString(propertyValue))
                    {
                        // A string becomes a date field only when a parser exists and parses this
                        // first string; otherwise the field is a string field for good.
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
