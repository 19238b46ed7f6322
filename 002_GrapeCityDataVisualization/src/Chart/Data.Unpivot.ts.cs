/*
 * Reshapes a data source from wide to long form. Each listed column of every row becomes its own
 * row, holding the column name and that column's value. The plugin's transform method resolves the
 * input source by name and checks the category and value field names against the input schema. It
 * then builds the new rows, infers a schema for them with the nested schema builder, and adds the
 * result to the same dictionary under the output name. The schema builder reads the type of each
 * property from the first row that gives it a usable value.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Infers one field per property name over rows that may have different sets of properties.
    /// </summary>
    public class _UnpivotDataSchemaBuilder : Chart._DataSchemaBuilder
    {
        /// <summary>
        /// A name's field is fixed by the first row whose value yields a non-null field. A null
        /// result is stored but treated as absent, so the next row holding that name analyses it
        /// again.
        /// </summary>
        protected override Dictionary<string, IDataField> _analyseItems(List<object> items, IDateStringParser dateParser, IDataOption dataOption)
        {
            var result = new Dictionary<string, IDataField>();
            IDataField typedField = null;
            object value = null;
            for (var itemIndex = 0; itemIndex < items.Count; itemIndex++)
            {
                var item = items[itemIndex];
                if (item != null)
                {
                    var names = Chart._Utility._getPropertyNames(item, true);
                    for (var nameIndex = 0; nameIndex < names.Count; nameIndex++)
                    {
                        var name = names[nameIndex];
                        value = Chart._Utility._getPropertyValue(item, name);
                        if (result.get(name) != null)
                            typedField = result.get(name);
                        else
                            result.set(name, typedField = _analyseItem(value, items, name, dateParser, dataOption));
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Picks the field kind for one property from a sample value, checking it against the same
        /// property in every row.
        /// </summary>
        private IDataField _analyseItem(object value, List<object> items, string path, IDateStringParser dateParser, IDataOption dataOption)
        {
            // A null sample only yields a null-typed field when the property is null in every row.
            // Otherwise returning null lets a later row with a real value decide.
            if (value == null)
            {
                var isAllNull = items.every((item) => Chart._Utility._getPropertyValue(item, path) == null);
                if (!isAllNull)
                    return null;
                return new _NullDataField(path, dataOption.name);
            }
            // True when some row has a non-null value of a different runtime type. For example, a
            // number sample while another row holds a string gives a null-typed field with no data
            // option name.
            var anyNull = items.some((item) =>
            {
                var itemValue = Chart._Utility._getPropertyValue(item, path);
                if (itemValue == null)
                    return false;
                return (Functions.TypeOf(itemValue) != Functions.TypeOf(value));
            });
            if (anyNull)
                return new _NullDataField(path, null);
            if (Functions.TypeOf(value) == "number")
                return new _NumberDataField(path, dataOption.name);
            // Strings the date parser accepts become date fields, so date text is detected from
            // the sample value alone.
            if (Functions.TypeOf(value) == "string")
            {
                if (dateParser._parseDate(_AnyTypeUtility._toStringOrNull(value)) != null)
                    return new _DateDataField(path, dataOption.name, dateParser);
                return new _StringDataField(path, dataOption.name);
            }
            if (Chart._Utility._anyObjectIsDate(value))
                return new _DateDataField(path, dataOption.name, dateParser);
            if (Functions.TypeOf(value) == "boolean")
                return new _BooleanDataField(path, dataOption.name);
            // Values of any other type get no field.
            return null;
        }
    }

    /// <summary>
    /// Registered as a shared singleton. The private constructor keeps callers on the default
    /// instance.
    /// </summary>
    public class _UnpivotDataSourceTransformPlugin : IDataSourceTransform, IQueryInterface, IPlugin
    {
        public static readonly _UnpivotDataSourceTransformPlugin _defaultPlugin = new _UnpivotDataSourceTransformPlugin();

        private _UnpivotDataSourceTransformPlugin()
        {
            this.name = "logarithmicDataSourceTransform";
            this.type = "data";
            this.priority = 0.0f;
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        /// <summary>
        /// Answers only to the transform and plugin interface names; any other name gets null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IDataSourceTransform" || name == "IPlugin")
                return this;
            return null;
        }
        /// <summary>
        /// A null list means no name is given. Exactly one name is accepted, and an empty list or
        /// several names throw.
        /// </summary>
        private string _getDataSourceName(List<string> names)
        {
            if (names == null)
                return null;
            else if (Array.isArray(names) && names.Count == 1)
                return names.get(0);
            else
                throw new RuntimeError(ErrorCode.FailedToGetData, names);
        }
        /// <summary>
        /// Skips the transform when the input is the dictionary's default source and is both empty
        /// and unnamed.
        /// </summary>
        private bool _allowTransform(IDataSourceWithDataItemIndex innerDataSource, IDataSourceDictionaryWithDefaultDataSource dataSourceDictionary)
        {
            var useDefaultDataSource = innerDataSource._items.Count == 0 && innerDataSource._schema._name == null &&
                innerDataSource == dataSourceDictionary._getDefaultDataSource();
            return !useDefaultDataSource;
        }
        /// <summary>
        /// With no category columns listed, every input field is unpivoted. Otherwise the listed
        /// columns keep their listed order, and any name the schema lacks is dropped.
        /// </summary>
        private List<string> _getFields(IUnpivotCategoryOption category, IDataSource outerDataSource)
        {
            if (category.from == null || category.from.Count == 0)
            {
                return outerDataSource._schema._getFieldNames();
            }
            else
            {
                return category.from.filter((x) => outerDataSource._schema._getFieldNames().indexOf(x) > -1);
            }
        }
        /// <summary>
        /// The category column must not clash with an input field, or the output rows would
        /// overwrite that field.
        /// </summary>
        private string _getFieldAs(IUnpivotCategoryOption category, IDataSource outerDataSource)
        {
            var fieldAs = category.fieldAs;
            if (outerDataSource._schema._getFieldNames().some((x) => fieldAs == x))
                throw new RuntimeError(ErrorCode.FieldAsMustBeUnique, fieldAs, "a field of 'dataSource'");
            return fieldAs;
        }
        /// <summary>
        /// The value column must differ from every input field and from the category column.
        /// </summary>
        private string _getValueFieldAs(IUnpivotTransformOption transform, IDataSource outerDataSource)
        {
            var valueFieldAs = transform.valueFieldAs;
            var fieldNames = outerDataSource._schema._getFieldNames();
            fieldNames.push(transform.category.fieldAs);
            if (fieldNames.some((x) => valueFieldAs == x))
                throw new RuntimeError(ErrorCode.FieldAsMustBeUnique, valueFieldAs, "a field of 'dataSource' or a field of 'category'");
            return valueFieldAs;
        }
        /// <summary>
        /// Emits one row per unpivoted column per input row. For example, {year:2020, a:1, b:2}
        /// with columns [a, b], category "cat" and value "val" gives {year:2020, cat:"a", val:1}
        /// and {year:2020, cat:"b", val:2}.
        /// </summary>
        private List<object> _buildItems(List<object> outerItems, List<string> fields, string fieldAs, string valueFieldAs)
        {
            var result = new List<object>();
            // With no columns to unpivot, rows are copied one to one instead of being dropped.
            if (fields.Count == 0)
                return this._itemsDirectlyCopy(outerItems, result);
            for (var itemIndex = 0; itemIndex < outerItems.Count; itemIndex++)
            {
                var item = outerItems[itemIndex];
                for (var fieldIndex = 0; fieldIndex < fields.Count; fieldIndex++)
                {
                    var field = fields[fieldIndex];
                    var itemNew = new Dictionary<string, object>();
                    var names = Chart._Utility._getPropertyNames(item, true);
                    object value = null;
                    for (var nameIndex = 0; nameIndex < names.Count; nameIndex++)
                    {
                        var name = names[nameIndex];
                        value = Chart._Utility._getPropertyValue(item, name);
                        // Columns not being unpivoted are carried unchanged into every generated
                        // row.
                        if (fields.IndexOf(name) == -1)
                        {
                            itemNew.set(name, value);
                        }
                        else
                        {
                            // Other unpivoted columns are left out, so each row carries only its
                            // own column's value.
                            if (field == name)
                            {
                                // The category value is the column name converted to a data value,
                                // not the raw string.
                                itemNew.set(fieldAs, name.FromInvariant<DataValueType>());
                                itemNew.set(valueFieldAs, value);
                            }
                        }
                    }
                    // A row stays without category and value when the input row lacks that column.
                    // A row ends up with no properties at all, and is dropped, only when the input
                    // row had none.
                    var itemNames = Chart._Utility._getPropertyNames(itemNew, true);
                    if (itemNames.Count > 0)
                        result.push(itemNew);
                }
            }
            return result;
        }
        /// <summary>
        /// Copies each row's top-level properties into a new dictionary. The property values
        /// themselves are reused as they are.
        /// </summary>
        private List<object> _itemsDirectlyCopy(List<object> items, List<object> result)
        {
            foreach (var item in items)
            {
                var itemNew = new Dictionary<string, object>();
                var names = Chart._Utility._getPropertyNames(item, true);
                for (var nameIndex = 0; nameIndex < names.Count; nameIndex++)
                {
                    var name = names[nameIndex];
                    itemNew.set(name, Chart._Utility._getPropertyValue(item, name));
                }
                result.push(itemNew);
            }
            return result;
        }
        /// <summary>
        /// Wraps the rows in a data option named after the output and infers the schema with the
        /// unpivot builder. Null values from the option become an empty list.
        /// </summary>
        private IDataSource _buildOuterDataSource(string dataSource, List<object> items, PluginCollection pluginCollection)
        {
            var dataOption = _DataUtility._buildData(dataSource, items, null);
            var dataSchemaBuilder = new _UnpivotDataSchemaBuilder();
            var results = (dataOption.values != null) ? dataOption.values : new List<object>();
            var schema = dataSchemaBuilder._buildDataSchema(results, dataOption, pluginCollection);
            return new _ItemsDataSource(results, null, schema);
        }
        public void transform(IDataSourceDictionary dataSourceDictionary, Options.ITransformOption transformOption, PluginCollection pluginCollection = null)
        {
            // Does nothing unless the option is an unpivot option and the dictionary can report a
            // default source.
            if (transformOption is Options.IUnpivotTransformOption)
            {
                if (dataSourceDictionary is IDataSourceDictionaryWithDefaultDataSource)
                {
                    string innerDataSourceName = this._getDataSourceName(((Options.IUnpivotTransformOption)transformOption).names);
                    IDataSourceDictionaryWithDefaultDataSource dataSourceCollection = (IDataSourceDictionaryWithDefaultDataSource)dataSourceDictionary;
                    if (innerDataSourceName == "")
                    {
                        if (Chart._Utility._find(dataSourceCollection._getDataSources(), (ds) => innerDataSourceName == ds._schema._name) == null)
                            return;
                    }
                    IDataSource innerDataSource = dataSourceCollection._getDataSource(innerDataSourceName);
                    // Only sources that expose their item list can be unpivoted; any other source
                    // is left alone.
                    if (innerDataSource is IDataSourceWithDataItemIndex)
                    {
                        var innerDataSourceWithIndex = (IDataSourceWithDataItemIndex)innerDataSource;
                        if (!this._allowTransform(innerDataSourceWithIndex, dataSourceCollection))
                            return;

                        var innerItems = innerDataSourceWithIndex._items;
                        IUnpivotTransformOption unpivotTransform = (Options.IUnpivotTransformOption)transformOption;
                        var category = unpivotTransform.category;
                        // The field names are checked in this order, and both uniqueness checks
                        // throw before any row is built.
                        var fields = this._getFields(category, innerDataSource);
                        var fieldAs = this._getFieldAs(category, innerDataSource);
                        var valueFieldAs = this._getValueFieldAs(unpivotTransform, innerDataSource);
                        var items = this._buildItems(innerItems, fields, fieldAs, valueFieldAs);
                        var outerDataSourceName = unpivotTransform.outputAs;
                        var outerDataSourceNew = this._buildOuterDataSource(outerDataSourceName, items, pluginCollection);
                        // The new source is added next to the input source; the input itself is
                        // not changed.
                        dataSourceCollection._add(outerDataSourceNew);
                    }
                }
            }
        }
    }
}
