/*
 * Infers one data field per property for unpivot data by scanning items in order. The first
 * non-null item that has a property supplies the sample value for it. singleItemAnalyse then
 * checks that sample against that property across all items to pick a null, number, string, date
 * or boolean field.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _UnpivotDataSchemaBuilder: _DataSchemaBuilder
    {
        protected override Dictionary<string, IDataField> _analyseItems(List<object> items, IDateStringParser dateStringParser, IDataOption dataOption)
        {
            var dataSourceName = dataOption.name;
            var fields = new Dictionary<string, IDataField>();
            foreach(var item in items)
            {
                if(item!=null)
                {
                    foreach(var propName in _Utility._getPropertyNames(item, true))
                    {
                        // A property whose analysis returned null is stored with a null field, so
                        // the lookup misses again and the next item carrying that property is
                        // analysed with its own value.
                        var field = fields.@get(propName);
                        var v = _Utility._getPropertyValue(item, propName);
                        if(field==null)
                        {
                            fields.@set(propName, field = this.singleItemAnalyse(dataSourceName, v, items, propName, dateStringParser));
                        }
                    }
                }              
            }

            return fields;
        }

        /// <summary>
        /// Returns null when the kind cannot be decided yet, which lets the caller retry with a
        /// later item.
        /// </summary>
        IDataField singleItemAnalyse(string dataSourceName, object sampleValue, List<object> items, string propName, IDateStringParser dateStringParser)
        {          
            // A null sample gives a null field only when every item lacks a value for the
            // property; otherwise the decision is deferred.
            if (sampleValue == null)
            {
                var allNull = items.every((item) => _Utility._getPropertyValue(item, propName) == null);
                if (allNull)
                {
                    return new _NullDataField(propName, dataSourceName);
                }

                return null;
            }

            // Nulls are ignored, but any non-null value whose runtime type differs from the
            // sample's marks the property as mixed; for example values 1 and "a" give a null
            // field, built without a data source name.
            var hasOtherType = items.some((item) =>
            {
                var v = _Utility._getPropertyValue(item, propName);
                if (v == null)
                {
                    return false;
                }
                return TypeScript.Functions.TypeOf(v) != TypeScript.Functions.TypeOf(sampleValue);
            });
            if (hasOtherType)
            {
                return new _NullDataField(propName, null);
            }          

            if (_Utility._anyObjectIsNumber(sampleValue))
            {
                return new _NumberDataField(propName, dataSourceName);
            }

            bool isString = _Utility._anyObjectIsString(sampleValue);
            if (isString)
            {
                // Without a parser, strings are never treated as dates; with one, only the sample
                // string is tested, so a column whose first value the parser accepts becomes a
                // date field.
                if (dateStringParser == null)
                {
                    return new _StringDataField(propName, dataSourceName);
                }

                bool isDate = dateStringParser._parseDate(_Utility._anyObjectToString(sampleValue)) != null;
                if (isDate)
                {
                    return new _DateDataField(propName, dataSourceName, dateStringParser);
                }
                else
                {
                    return new _StringDataField(propName, dataSourceName);
                }
            }

            bool isDateObject = _Utility._anyObjectIsDate(sampleValue);
            if (isDateObject)
            {
                return new _DateDataField(propName, dataSourceName, dateStringParser);
            }

            var isBoolean = _Utility._anyObjectIsBoolean(sampleValue);
            if (isBoolean)
            {
                return new _BooleanDataField(propName, dataSourceName);
            }

            // Any other sample type yields no field.
            return null;
        }
    }
}
